/*
 * Moves Clouds against the velocity of CharacterControllerScript2 on Limi at one tenth of it,
 * frame-rate independent through Time.deltaTime. It freezes when Life is false; an x speed of 8
 * gives 0.8 units per second leftward.
 */
using UnityEngine;

public class Cloud2 : MonoBehaviour {
	
	public GameObject Limi;
	public GameObject Clouds;
	public float sx;
	public float sy;
	public bool lif;
	
	void Update () {
		sx = Limi.GetComponent<CharacterControllerScript2> ().movexspeed;
		sy = Limi.GetComponent<CharacterControllerScript2> ().moveyspeed;
		lif=Limi.GetComponent<CharacterControllerScript2>().Life;
		
		if (lif) {
			Clouds.transform.position += Clouds.transform.right * -sx / 10 * Time.deltaTime;
			Clouds.transform.position += Clouds.transform.up * -sy / 10 * Time.deltaTime;
		}
	}
}
