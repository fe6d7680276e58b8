/*
 * Once other code drops MobHealth to 0 or below, spawns smoke and pluscoin here, adds 10 to ochki
 * and sets monsdeadsound on limi2's CharacterControllerScript2, then destroys itself.
 */
using UnityEngine;

public class MonsterMoving : MonoBehaviour
{
	public Transform smoke;
	public Transform pluscoin;
	public GameObject Limi;
	public int MobHealth = 2;

	void Update ()
	{
	
		if (MobHealth <= 0) {
		
			Instantiate(smoke,transform.position,Quaternion.identity);
			Instantiate(pluscoin,transform.position,Quaternion.identity);
			Limi = GameObject.Find("limi2");
			Limi.GetComponent<CharacterControllerScript2>().ochki += 10;
			Limi.GetComponent<CharacterControllerScript2>().monsdeadsound = true;
			Destroy (gameObject);
		}
	}
}
