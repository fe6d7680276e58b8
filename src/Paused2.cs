/*
 * Runs the level's pause and death loop around the pausd flag. Start applies the saved music and
 * sound switches to this object's AudioSource and the player's. Escape, a tap on the pause button,
 * or a loss of focus freezes time and shows the pause menu, and Continue undoes this. Each Update
 * also reads the player's Life, counts the timer down after a death and reloads RestartLevel, then
 * brings music and the pause button into line with pausd.
 */
using UnityEngine;

/// <summary>
/// Same pause, death and audio controller as Paused, for the world-2 and endless scenes with
/// CharacterControllerScript2 and Intro2.
/// </summary>
public class Paused2 : MonoBehaviour
{

	/// <summary>
	/// True between a pause and Continue; the end of Update keeps the music and the pause button in
	/// step with it.
	/// </summary>
	public bool pausd;
	public GameObject Limi;
	public GameObject pausetex;
	public GameObject butcontinue;
	public GameObject butexit;
	public GameObject intro;	
	public GUITexture butcon;
	public GUITexture butex;
	public GUITexture butrestart;
	public GUITexture pausbut;
	public bool LimiLife;
	public int RestartLevel;
	/// <summary>
	/// Seconds between the player's death and the reload.
	/// </summary>
	public float timer = 2f;

	public int soundOnOff = 1;
	public int musicOnOff = 1;

	void OnApplicationFocus(bool focus)
	{

		// Only pauses once the intro's Intro2 is disabled and this script is enabled; pausd is not
		// checked, so losing focus while paused repeats the same steps.
		if (!intro.GetComponent<Intro2>().enabled && !focus && GetComponent<Paused2>().enabled)
		{
			Time.timeScale = 0;
			Limi.GetComponent<CharacterControllerScript2>().TimerJDown = 0.1f;
			Limi.GetComponent<CharacterControllerScript2>().TimerDown = 0.1f;				
			Limi.GetComponent<CharacterControllerScript2>().enabled = false;
			pausetex.GetComponent<SpriteRenderer>().enabled = true;
			butcontinue.GetComponent<GUITexture>().enabled = true;
			butcontinue.GetComponent<ButtonContinue>().enabled = true;
			butexit.GetComponent<GUITexture>().enabled = true;
			butexit.GetComponent<ButtonExit>().enabled = true;	
			butrestart.GetComponent<GUITexture>().enabled = true;
			butrestart.GetComponent<ButtonRestart>().enabled = true;
			audio.Pause();
			pausd = true;
		}
	}


	void Start ()
	{
		if ( PlayerPrefs.HasKey ("MusicOnOff") )
		{
			musicOnOff = PlayerPrefs.GetInt ("MusicOnOff");
		}

		if ( PlayerPrefs.HasKey ("SoundOnOff") )
		{
			soundOnOff = PlayerPrefs.GetInt ("SoundOnOff");
		}

		// Only the exact values 0 and 1 change anything; any other saved value leaves both
		// AudioSources as built.
		if (musicOnOff == 0)
		{
			GetComponent<AudioSource>().enabled = false;
		}
		
		if (musicOnOff == 1) 
		{
			GetComponent<AudioSource>().enabled = true;
		}

		if (soundOnOff == 0)
		{
			Limi.GetComponent<AudioSource>().enabled = false;
		}
		
		if (soundOnOff == 1) 
		{
			Limi.GetComponent<AudioSource>().enabled = true;
		}
	}

	/// <summary>
	/// Resumes the game: Escape while paused and the continue button call it.
	/// </summary>
	public void Continue ()
	{
		// Neither pausd nor the player's Life is checked, so this also re-enables the controller
		// after a death.
		Time.timeScale = 1;
		pausetex.GetComponent<SpriteRenderer>().enabled = false;
		butcontinue.GetComponent<GUITexture>().enabled = false;
		butcontinue.GetComponent<ButtonContinue>().enabled = false;
		butexit.GetComponent<GUITexture>().enabled = false;
		butexit.GetComponent<ButtonExit>().enabled = false;
		butrestart.GetComponent<GUITexture>().enabled = false;
		butrestart.GetComponent<ButtonRestart>().enabled = false;
		Limi.GetComponent<CharacterControllerScript2>().enabled = true;
		audio.Play();
		pausd = false;
	}

	void Update ()
	{

		LimiLife = Limi.GetComponent<CharacterControllerScript2>().Life;

		if ( !LimiLife ) {
		
			// deltaTime follows the time scale, so with a time scale of 0 the countdown stands
			// still.
			timer -= Time.deltaTime;
			audio.Stop ();
		}

		// The clamp lets the check below catch a step past zero: at 0.01 with a 1/60 s frame, the
		// timer goes to about -0.007, then 0, and the level loads.
		if ( timer < 0 ) { timer = 0; }
		if ( timer == 0 ) { Application.LoadLevel(RestartLevel); }

		if ( Input.GetKeyDown(KeyCode.Escape) ) 
		{
			if ( pausd == false ) {
			
				Time.timeScale = 0;
				Limi.GetComponent<CharacterControllerScript2>().TimerJDown = 0.1f;
				Limi.GetComponent<CharacterControllerScript2>().TimerDown = 0.1f;				
				Limi.GetComponent<CharacterControllerScript2>().enabled = false;
				pausetex.GetComponent<SpriteRenderer>().enabled = true;
				butcontinue.GetComponent<GUITexture>().enabled = true;
				butcontinue.GetComponent<ButtonContinue>().enabled = true;
				butexit.GetComponent<GUITexture>().enabled = true;
				butexit.GetComponent<ButtonExit>().enabled = true;	
				butrestart.GetComponent<GUITexture>().enabled = true;
				butrestart.GetComponent<ButtonRestart>().enabled = true;
				audio.Pause();
				pausd = true;
			
			} else {
			
				Continue();
			}
		}

		int nTouch = Input.touchCount;

		for(int i = 0; i < nTouch; i++)
		{
			
			Touch t1 = Input.GetTouch(i);
			
			if ( pausbut.HitTest(t1.position) )
			{
				// The pause button only pauses; leaving the pause goes through Escape or the
				// continue button.
				if( Input.GetTouch(i).phase == TouchPhase.Ended && pausd == false)
				{
					Time.timeScale = 0;
					Limi.GetComponent<CharacterControllerScript2>().enabled = false;
					Limi.GetComponent<CharacterControllerScript2>().TimerJDown = 0.1f;
					Limi.GetComponent<CharacterControllerScript2>().TimerDown = 0.1f;					
					pausetex.GetComponent<SpriteRenderer>().enabled = true;
					butcontinue.GetComponent<GUITexture>().enabled = true;
					butcontinue.GetComponent<ButtonContinue>().enabled = true;
					butexit.GetComponent<GUITexture>().enabled = true;
					butexit.GetComponent<ButtonExit>().enabled = true;	
					butrestart.GetComponent<GUITexture>().enabled = true;
					butrestart.GetComponent<ButtonRestart>().enabled = true;
					audio.Pause();
					pausd = true;
				}
			}
		}


		// Restarts the music on any frame it is found stopped while unpaused and alive; after a
		// death, the Stop above keeps it silent.
		if ( pausd == false && audio.isPlaying == false && LimiLife ) { audio.Play(); }

		if (pausd == true && audio.isPlaying == true) { audio.Pause(); }
		
		if (pausd == true) { pausbut.GetComponent<GUITexture>().enabled = false; } else { pausbut.GetComponent<GUITexture>().enabled = true; }	
	}
}
