/*
 * Ends a level when the player comes within 5 units of this object. Update starts the Fin
 * coroutine and plays the win clip once, then loops Timer over one second to spawn four firework
 * prefabs at the "salutEmit" object. Fin freezes the camera and clouds and shows the pause
 * overlay. After 2 seconds it disables the runner, adds saved TotalMoney to ochki and stores the
 * sum, and advances the saved World1Level. After 4 more seconds it shows the exit, restart and
 * next buttons. Start loads the saved values and the sound setting.
 */
using UnityEngine;
using System.Collections;

public class Finish : MonoBehaviour 
{

	public Transform player;
	public GameObject cam;
	public GameObject clouds;
	public GameObject Limi;
	public float dist;
	public bool fin;
	public GameObject pause;
	public GameObject pauseGui;
	public GUITexture butnext;
	public GUITexture butex;
	public GUITexture butrep;
	public GUITexture pausbut;

	public int sc;
	public int totalMoney=0;
	public GUIText totscore;


	public int world1Lev=0;
	public int numbLevel;
	public float TimerRes=1;

	public Transform salE;
	public Transform salR;
	public Transform salG;
	public Transform salP;
	public float Timer;

	public AudioClip winer;
	public bool win;

	/// <summary>
	/// saveS keeps the score from being added to TotalMoney and saved more than once.
	/// </summary>
	public bool saveS=true;

	public int lang=1;
	public int soundOnOff=1;

	IEnumerator Fin()
	{
		cam.camera.orthographicSize=7;
		cam.GetComponent<camera>().enabled=false;
		clouds.GetComponent<Cloud> ().enabled = false;
		pauseGui.GetComponent<SpriteRenderer>().enabled=true;
		pause.GetComponent<Paused>().enabled=false;
		pause.GetComponent<AudioSource>().enabled=false;
		pausbut.GetComponent<GUITexture>().enabled=false;
		sc=Limi.GetComponent<CharacterControllerScript> ().ochki;
		yield return new WaitForSeconds(2);
		// The runner is disabled only after the 2-second wait, so it keeps moving under its own
		// script until then.
		Limi.GetComponent<CharacterControllerScript> ().enabled = false;

		if(saveS)
		{
			totscore.GetComponent<GUIText>().enabled=true;
			// Adds the stored total to this run's points; for example, ochki 35 plus a saved 100
			// stores 135 as the new TotalMoney.
			sc=sc+totalMoney;
			// Only lang 1 and 2 set a text; any other value leaves the GUIText with its existing
			// content.
			if(lang ==1)
			{
				totscore.GetComponent<GUIText>().text=sc.ToString("Всего набрано очков: 0######");
			}
			else if(lang==2)
			{
				totscore.GetComponent<GUIText>().text=sc.ToString("Total score: 0######");
			}
			PlayerPrefs.SetInt("TotalMoney",sc);
			saveS=false;

		}

		// Progress rises by one level at most, and only while it is below numbLevel.
		if(world1Lev<numbLevel)
		{
			world1Lev=world1Lev+1;
			PlayerPrefs.SetInt("World1Level",world1Lev);

		}

		yield return new WaitForSeconds(4);
		totscore.GetComponent<GUIText>().enabled=false;
		butex.GetComponent<GUITexture>().enabled=true;
		butex.GetComponent<ButtonExit>().enabled=true;
		butrep.GetComponent<GUITexture>().enabled=true;
		butrep.GetComponent<ButtonRestart>().enabled=true;
		butnext.GetComponent<GUITexture>().enabled=true;
		butnext.GetComponent<ButtonLevel>().enabled=true;

	}

	void Start()
	{
		if (PlayerPrefs.HasKey ("TotalMoney")) {
			totalMoney = PlayerPrefs.GetInt("TotalMoney");
		}		
		if (PlayerPrefs.HasKey ("World1Level")) {
			world1Lev = PlayerPrefs.GetInt("World1Level");
		}
		if (PlayerPrefs.HasKey ("Language")) {
			lang = PlayerPrefs.GetInt("Language");
		}
		if (PlayerPrefs.HasKey ("SoundOnOff")) {
			soundOnOff = PlayerPrefs.GetInt("SoundOnOff");
		}
		// Only 0 and 1 change the AudioSource; any other stored value leaves it as it is.
		if (soundOnOff==0) {
			audio.enabled=false;
		}
		if (soundOnOff==1) {
			audio.enabled=true;
		}
	}

	void Update () 
	{
		// Timer wraps back to 0 every TimerRes seconds, 1 by default, so the firework schedule
		// below repeats each cycle.
		if (Timer >= TimerRes) {
			Timer=0;
		}
		
		Timer=Timer+1*Time.deltaTime;
		
		// Vector3.Distance also counts the z difference between player and this object.
		dist = Vector3.Distance (player.position, transform.position);
		if (dist < 5) {
			fin = true;
		} else {
			fin=false;
		}
		

		// Both blocks test win before the second one sets it, so the coroutine and the win sound
		// each start once. Reversing the two blocks would stop the coroutine from ever starting.
		if (fin&&win==false) {
			StartCoroutine(Fin ());
		}
		if(fin&&win==false)
		{
			audio.PlayOneShot(winer);
			win=true;
		}
		if(win)
		{

			// Each spawn window is 0.02 s wide and needs a frame to land inside it. A slow frame
			// can skip a burst, and several fast frames can spawn it more than once.
			if(Timer>0.1f&&Timer<0.12f)
			{

				Instantiate(salE, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.2f&&Timer<0.22f)
			{
				
				Instantiate(salR, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.3f&&Timer<0.32f)
			{
				
				Instantiate(salG, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.4f&&Timer<0.42f)
			{
				
				Instantiate(salP, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.5f&&Timer<0.52f)
			{

				Instantiate(salE, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.6f&&Timer<0.62f)
			{

				Instantiate(salR, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.7f&&Timer<0.72f)
			{

				Instantiate(salG, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
			if(Timer>0.8f&&Timer<0.82f)
			{

				Instantiate(salP, GameObject.Find ("salutEmit").transform.position, Quaternion.identity);
			}
		}

	}

}
