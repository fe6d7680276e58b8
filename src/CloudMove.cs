/*
 * Drifts the object left 2 units per second and destroys it once its x drops below -40.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour 
{
	void Update () 
	{
		transform.Translate(-2 * Time.deltaTime,0,0);
		
		if(transform.position.x < -40)
		{
			Destroy (this.gameObject);
		}
	}
}
