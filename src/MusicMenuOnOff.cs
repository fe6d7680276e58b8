/*
 * Turns this object's AudioSource on or off each frame to follow the musicOnOff of the Menu1Button
 * on ScrM.
 */
using UnityEngine;

public class MusicMenuOnOff : MonoBehaviour
{

	public GameObject ScrM;
	public int musicOnOff = 1;

	void Start ()
	{
		                                               
		if ( PlayerPrefs.HasKey ("MusicOnOff") )
		{
			musicOnOff = PlayerPrefs.GetInt ("MusicOnOff");
		}
	}
	
	void Update ()
	{

		// This replaces the value Start loaded; values other than 0 or 1 leave the source
		// unchanged.
		musicOnOff = ScrM.GetComponent<Menu1Button> ().musicOnOff;
		
		if (musicOnOff == 0)
		{
		
			GetComponent<AudioSource>().enabled = false;
		}

		if (musicOnOff == 1) 
		{
			GetComponent<AudioSource>().enabled = true;
		}

	}
}
