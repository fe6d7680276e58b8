using UnityEngine;

/// <summary>
/// Accumulates the travelled distance of the CharacterControllerScript2 runner while it lives and
/// shows it in the attached GUIText, with a label chosen by the saved Language setting. It also
/// raises Time.timeScale in steps as dis grows, while Paused2 on Paus reports not paused and the
/// runner is alive. Because Time.deltaTime is scaled, the count then grows faster in real time too.
/// </summary>
public class Distance : MonoBehaviour {

	public float dis;
	public GameObject Limi;
	public GameObject Paus;

	/// <summary>
	/// Defaults to 0 when no Language key is saved; 0 and 2 both produce the same label.
	/// </summary>
	private int language;

	void Start () 
	{	
				
		if (PlayerPrefs.HasKey ("Language")) {
			language=PlayerPrefs.GetInt("Language");
		}
	}

	void Update () {
		if (Limi.GetComponent<CharacterControllerScript2>().Life) {
			// Grows at 5.6 units per second of scaled time, so 10 seconds at timeScale 1 add 56.
			dis = dis + 5.6f * Time.deltaTime;

			if(language==1){
				// In the custom numeric format, the text is literal and 0### rounds dis to a whole
				// number with at least one digit, so 56.3 shows as 56.
				GetComponent<GUIText> ().text = dis.ToString ("Пройденное расстояние:0### М");
			}
			else if(language==2){
				GetComponent<GUIText> ().text = dis.ToString ("Traveled distance:0### М");
			}
			else if(language==0){
				GetComponent<GUIText> ().text = dis.ToString ("Traveled distance:0### М");
			}

		}
		// Each 100-unit band adds 0.05 to timeScale, starting at 1.1; for example, dis 250 gives
		// 1.15. Exact boundaries such as 200 match no branch and leave the previous scale. Below
		// 100, while paused or after death, this code does not set the scale.
		if (Paus.GetComponent<Paused2>().pausd==false && dis > 100 && dis < 200&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.1f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis >200 && dis < 300&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.15f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 300 && dis < 400&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.2f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 400 && dis < 500&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.25f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 500 && dis < 600&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.3f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 600 && dis < 700&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.35f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 700 && dis < 800&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.4f;
		}
		else if (Paus.GetComponent<Paused2>().pausd==false && dis > 800&&Limi.GetComponent<CharacterControllerScript2>().Life) {
			Time.timeScale = 1.45f;
		}

	}
}
