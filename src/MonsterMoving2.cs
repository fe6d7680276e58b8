/*
 * Has the same death handling as MonsterMoving, plus walking left while a camera renders it.
 */
using UnityEngine;

public class MonsterMoving2 : MonoBehaviour 
{
	public Transform smoke;
	public Transform coin;
	public Transform pluscoin;
	public GameObject Limi;
	public bool moved;
	public int MobHealth = 2;

	void OnBecameVisible()
	{
		moved = true;
	}
	void OnBecameInvisible()
	{
		moved = false;	
	}	


	void Update ()
	{

		if (moved) {
		
			// Moves 1 unit per second along its local negative x axis. The visibility callbacks
			// set and clear moved, so the monster stands still while off screen.
			transform.Translate(-1f*Time.deltaTime, 0f, 0f);
		}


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
