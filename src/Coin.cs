/*
 * Wakes the coin's Rigidbody2D when a camera starts rendering it and puts it to sleep when no
 * camera does.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{

	void OnBecameVisible() 
	{
		

		rigidbody2D.WakeUp ();
	}

	void OnBecameInvisible() 
	{

		rigidbody2D.Sleep ();
	}
}
