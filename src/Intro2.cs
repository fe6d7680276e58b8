/*
 * Runs the same countdown as Intro, but for the second character and pause scripts. It also halts
 * game time through Time.timeScale until the count ends.
 */
using UnityEngine;

public class Intro2 : MonoBehaviour {
	
	public GameObject limi;
	public GameObject pause;
	
	public GUITexture pausbut;
	
	private float numb;
	public float Timer = 4f;
	public GUIText intro;
	
	// Update is called once per frame
	void Update () {
		if (Timer > 1) {
			// The step is fixed per frame because Time.deltaTime is zero while timeScale is 0.
			// Going from 4 to 1 takes about 150 frames, so the real duration depends on frame
			// rate.
			Timer -= 0.020f;		
		}
		
		numb = (int)Timer;
		
		intro.GetComponent<GUIText>().text=numb.ToString();
	
		if (numb >0) {
			Time.timeScale=0;
			limi.GetComponent<CharacterControllerScript2>().enabled=false;
			limi.GetComponent<Rigidbody2D>().isKinematic=true;
			limi.GetComponent<SpriteRenderer>().enabled=false;
			pause.GetComponent<Paused2>().enabled=false;
			pausbut.GetComponent<GUITexture>().enabled=false;
		}
		
		if (numb==0) {
			// Restores normal time before control returns to the player.
			Time.timeScale=1;
			intro.GetComponent<GUIText>().enabled=false;
			limi.GetComponent<CharacterControllerScript2>().enabled=true;
			limi.GetComponent<Animator>().enabled=true;
			limi.GetComponent<SpriteRenderer>().enabled=true;
			limi.GetComponent<Rigidbody2D>().isKinematic=false;
			pause.GetComponent<Paused2>().enabled=true;
			pausbut.GetComponent<GUITexture>().enabled=true;
			intro.GetComponent<Intro2>().enabled=false;
		}
		
	}
}
