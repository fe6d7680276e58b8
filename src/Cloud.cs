/*
 * Moves Clouds opposite to the runner's velocity at a tenth of its speed, reading it each frame
 * from CharacterControllerScript on Limi. For example, an x speed of 8 shifts the clouds 0.8 units
 * left per second; movement stops once Life is false.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

	public GameObject Limi;
	public GameObject Clouds;
	public float sx;
	public float sy;
	public bool lif;
	
	void Update () {
		sx = Limi.GetComponent<CharacterControllerScript> ().movexspeed;
		sy = Limi.GetComponent<CharacterControllerScript> ().moveyspeed;
		lif=Limi.GetComponent<CharacterControllerScript>().Life;
		
		if (lif) {
			Clouds.transform.position += Clouds.transform.right * -sx / 10 * Time.deltaTime;
			Clouds.transform.position += Clouds.transform.up * -sy / 10 * Time.deltaTime;
		}
	}
}
