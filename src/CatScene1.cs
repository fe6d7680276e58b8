/*
 * Runs a timed intro by counting Timer up in seconds, capped near 15. text2 shows from 2 to 8
 * seconds and gets presentText after 6, text shows from 10, and the play button with its
 * ButtonPlayMenu script shows from 11. A touch before 9 skips ahead: it silences the music, stops
 * the camera Animator and places the camera directly.
 */
using UnityEngine;

public class CatScene1 : MonoBehaviour 
{
	public float Timer = 0;
	private string presentText = "Present";
	public GUIText text;
	public GUIText text2;
	public GUITexture butplay;
	public GameObject cam;
	public GameObject music;

	void Start () 
	{
	}
	
	void Update () 
	{
		if(Timer<15)
		{
			Timer=Timer+1*Time.deltaTime;
		}
		if(Timer>=2&&Timer<8)
		{
			text2.GetComponent<GUIText>().enabled=true;
		}
		else
		{
			text2.GetComponent<GUIText>().enabled=false;
		}
		if(Timer>6)
		{
			text2.GetComponent<GUIText>().text=presentText;
		}
		if(Timer>=10)
		{
			text.GetComponent<GUIText>().enabled=true;
		}
		if (Timer>=11)
		{
			butplay.GetComponent<GUITexture>().enabled=true;
			butplay.GetComponent<ButtonPlayMenu>().enabled=true;
		}
		if(Input.touchCount>0&&Timer<9)
		{
			music.GetComponent<AudioSource>().enabled=false;
			// Jumping to 10 shows text on the next frame, while the button still waits about one
			// more second until Timer reaches 11.
			Timer=10;
			cam.GetComponent<Animator>().enabled=false;
			cam.transform.position=new Vector3(0,24,-10);
		}
	}
}
