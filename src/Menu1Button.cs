/*
 * Drives the main menu. Start loads the saved music, sound and language settings into the three
 * int fields. Each Update first repaints the captions and on/off icons from those fields, then
 * tests every touch against each button. A touch counts only in its Ended phase. Toggles flip a
 * field, save it to PlayerPrefs and swap the icon pair, while the other buttons quit, open a link,
 * load a scene by build index or replace the whole menu with the manual. MusicMenuOnOff reads
 * musicOnOff every frame, so toggling it here switches the menu music.
 */
using UnityEngine;

public class Menu1Button : MonoBehaviour
{
	public GUITexture butquit;
	public GUITexture butmusicOn;
	public GUITexture butmusicOff;
	public GUITexture butsoundOn;
	public GUITexture butsoundOff;

	public GUITexture buthelp;
	public GUITexture butlike;
	public GUITexture butweb;

	public GUITexture langR;
	public GUITexture langE;

	public GUITexture butworld1;
	public GUITexture butworld2;
	public GUITexture butworld3;

	public GUIText world1text;
	public GUIText world2text;
	public GUIText world3text;

	public GameObject scriptsmenu;

	public GUIText score;
	public GameObject manual;

	/// <summary>
	/// 1 means on. Update shows the Off icon for any other value, but the touch toggles only flip
	/// between 0 and 1, so a tap leaves any other saved value unchanged.
	/// </summary>
	public int musicOnOff = 1;
	public int soundOnOff = 1;
	/// <summary>
	/// 1 selects the Cyrillic captions and langR, 2 the English captions and langE; any other value
	/// leaves the captions and flags as they are.
	/// </summary>
	public int language = 2;

	void Start ()
	{
		// Each field keeps its inspector default when its key has never been saved.
		if ( PlayerPrefs.HasKey ("MusicOnOff") )
		{
			musicOnOff = PlayerPrefs.GetInt ("MusicOnOff");
		}

		if ( PlayerPrefs.HasKey ("SoundOnOff") )
		{
			soundOnOff = PlayerPrefs.GetInt ("SoundOnOff");
		}

		if ( PlayerPrefs.HasKey ("Language") )
		{
			language = PlayerPrefs.GetInt ("Language");
		}
	}
	
	void Update ()
	{

		// Keyboard shortcuts that overwrite the saved World1Level progress with 30 or 0.
		if (Input.GetKeyDown (KeyCode.H)) { PlayerPrefs.SetInt("World1Level",30); Debug.Log ("SaveLevel Full Complete"); }
		if (Input.GetKeyDown (KeyCode.Delete)) { PlayerPrefs.SetInt("World1Level",0); Debug.Log ("SaveLevel Clear"); }

		// This is repainted every frame, so a language tap in the loop below shows its new
		// captions from the next frame on.
		if (language == 1) {
		
			world1text.GetComponent<GUIText>().text = "Мир - 1";
			world2text.GetComponent<GUIText>().text = "Мир - 2";
			world3text.GetComponent<GUIText>().text = "Бесконечный режим";
		
			langR.GetComponent<GUITexture>().enabled = true;
			langE.GetComponent<GUITexture>().enabled = false;
		
		} else if (language == 2) {

			world1text.GetComponent<GUIText>().text = "World - 1";
			world2text.GetComponent<GUIText>().text = "World - 2";		
			world3text.GetComponent<GUIText>().text = "Endless mode";		
		
			langR.GetComponent<GUITexture>().enabled = false;
			langE.GetComponent<GUITexture>().enabled = true;		
		}

		if (soundOnOff == 1) {
		
			butsoundOn.GetComponent<GUITexture>().enabled = true;
			butsoundOff.GetComponent<GUITexture>().enabled = false;
		
		} else {
		
			butsoundOn.GetComponent<GUITexture>().enabled = false;
			butsoundOff.GetComponent<GUITexture>().enabled = true;
		}

		if (musicOnOff == 1)
		{
			butmusicOn.GetComponent<GUITexture>().enabled = true;
			butmusicOff.GetComponent<GUITexture>().enabled = false;
		}
		else
		{
			butmusicOn.GetComponent<GUITexture>().enabled = false;
			butmusicOff.GetComponent<GUITexture>().enabled = true;
		}

		// Touches are handled after the repaint. Two touches ending over the same toggle in one
		// frame flip it twice, e.g. sound goes from 1 to 0 and back to 1.
		int nTouch = Input.touchCount;

		for(int i = 0; i < nTouch; i++)
		{
			
			Touch t1 = Input.GetTouch(i);
			
			if ( butquit.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					Application.Quit();
				}
			}

			if ( butsoundOn.HitTest(t1.position) )
			{
				// The else-if keeps one touch from flipping the value back: once the first branch
				// sets soundOnOff to 0, the second condition is not tested.
				if( Input.GetTouch(i).phase == TouchPhase.Ended && soundOnOff == 1)
				{
					soundOnOff = 0;
					PlayerPrefs.SetInt("SoundOnOff",0);
					butsoundOn.GetComponent<GUITexture>().enabled = false;
					butsoundOff.GetComponent<GUITexture>().enabled = true;
				}
				else if( Input.GetTouch(i).phase == TouchPhase.Ended && soundOnOff == 0)
				{
					soundOnOff = 1;
					PlayerPrefs.SetInt("SoundOnOff",1);
					butsoundOn.GetComponent<GUITexture>().enabled = true;
					butsoundOff.GetComponent<GUITexture>().enabled = false;
				}
			}

			if ( butmusicOn.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended && musicOnOff == 1 )
				{
					musicOnOff = 0;
					PlayerPrefs.SetInt("MusicOnOff",0);
					butmusicOn.GetComponent<GUITexture>().enabled = false;
					butmusicOff.GetComponent<GUITexture>().enabled = true;
				}
				else if( Input.GetTouch(i).phase == TouchPhase.Ended && musicOnOff == 0)
				{
					musicOnOff = 1;
					PlayerPrefs.SetInt("MusicOnOff",1);
					butmusicOn.GetComponent<GUITexture>().enabled = true;
					butmusicOff.GetComponent<GUITexture>().enabled = false;
				}
			}

			if ( buthelp.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					// Disables the Menu1Button on scriptsmenu, hides every menu graphic, then
					// shows manual and sets its manualOnOff flag. The remaining touches of this
					// frame's loop still run, since disabling a script does not stop the Update
					// already in progress.
					scriptsmenu.GetComponent<Menu1Button>().enabled = false;
					butmusicOn.GetComponent<GUITexture>().enabled = false;
					butmusicOff.GetComponent<GUITexture>().enabled = false;
					butsoundOn.GetComponent<GUITexture>().enabled = false;
					butsoundOff.GetComponent<GUITexture>().enabled = false;
					butquit.GetComponent<GUITexture>().enabled = false;
					buthelp.GetComponent<GUITexture>().enabled = false;
					butlike.GetComponent<GUITexture>().enabled = false;
					butweb.GetComponent<GUITexture>().enabled = false;
					score.GetComponent<GUIText>().enabled = false;
					manual.GetComponent<GUITexture>().enabled = true;
					manual.GetComponent<Manual>().manualOnOff = true;					
					butworld1.GetComponent<GUITexture>().enabled = false;
					butworld2.GetComponent<GUITexture>().enabled = false;
					butworld3.GetComponent<GUITexture>().enabled = false;
					world1text.GetComponent<GUIText>().enabled = false;
					world2text.GetComponent<GUIText>().enabled = false;
					world3text.GetComponent<GUIText>().enabled = false;
					langR.GetComponent<GUITexture>().enabled = false;
					langE.GetComponent<GUITexture>().enabled = false;
				}
			}

			if ( butlike.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.limirun");
				}
			}

			if ( butweb.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					Application.OpenURL("http://studio.example/");
				}
			}

			// Only langR is hit-tested for the language toggle; a tap flips language between 1 and
			// 2 and saves the choice.
			if ( langR.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended && language == 1)
				{
					language = 2;
					langR.GetComponent<GUITexture>().enabled = false;
					langE.GetComponent<GUITexture>().enabled = true;
					PlayerPrefs.SetInt("Language",2);
				}
				else if( Input.GetTouch(i).phase == TouchPhase.Ended && language == 2)
				{
					language = 1;
					langR.GetComponent<GUITexture>().enabled = true;
					langE.GetComponent<GUITexture>().enabled = false;
					PlayerPrefs.SetInt("Language",1);
				}
			}


			if ( butworld1.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					// Each world button loads a scene by its build index.
					Application.LoadLevel(2);
				}
			}

			if ( butworld2.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					Application.LoadLevel(15);
				}
			}

			if ( butworld3.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					Application.LoadLevel(24);
				}
			}

		}

	}
}
