/*
 * Runs a 3-2-1 countdown on a GUIText before play. While a nonzero digit shows, the player object
 * is hidden, kinematic and uncontrollable, and pausing is off. When the count reaches 0, all of
 * that is switched back on and the countdown component is disabled.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	
	public GameObject limi;
	public GameObject pause;
	public GUITexture pausbut;
	
	private float numb;
	private float Timer = 4f;
	public GUIText intro;
	
	// Update is called once per frame
	void Update () {
		if (Timer > 1) {
			Timer -= 1 * Time.deltaTime;		
		}
		
		// Truncation turns 3.98 into 3, so the text reads 3, 2, then 1. Timer stops falling once
		// it is at or under 1, and the step that crosses 1 gives 0.
		numb = (int)Timer;
		
		intro.GetComponent<GUIText>().text=numb.ToString();
		
		if (numb >0) {
			limi.GetComponent<CharacterControllerScript>().enabled=false;
			limi.GetComponent<Rigidbody2D>().isKinematic=true;
			limi.GetComponent<SpriteRenderer>().enabled=false;
			pause.GetComponent<Paused>().enabled=false;
			pausbut.GetComponent<GUITexture>().enabled=false;
		}
		
		if (numb==0) {
			intro.GetComponent<GUIText>().enabled=false;
			limi.GetComponent<CharacterControllerScript>().enabled=true;
			limi.GetComponent<Animator>().enabled=true;
			limi.GetComponent<SpriteRenderer>().enabled=true;
			limi.GetComponent<Rigidbody2D>().isKinematic=false;
			pause.GetComponent<Paused>().enabled=true;
			pausbut.GetComponent<GUITexture>().enabled=true;
			intro.GetComponent<Intro>().enabled=false;
		}
		
	}
}
