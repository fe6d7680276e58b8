using UnityEngine;

/// <summary>
/// Continue button of the pause menu: a tap resumes the game through the pause object's Paused
/// or Paused2.
/// </summary>
public class ButtonContinue : MonoBehaviour
{
	public GameObject pause;

	void Update ()
	{

		int nTouch = Input.touchCount;

		for(int i = 0; i < nTouch; i++)
		{
			
			Touch t1 = Input.GetTouch(i);
			
			if ( guiTexture.HitTest(t1.position) )
			{
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					if ( pause.GetComponent<Paused>() != null ) { pause.GetComponent<Paused>().Continue(); }
					else { pause.GetComponent<Paused2>().Continue(); }
				}
			}
		}

	}
}
