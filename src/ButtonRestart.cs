using UnityEngine;

/// <summary>
/// Restart button of the pause and finish menus: a tap sets the time scale back to 1 and reloads
/// this level.
/// </summary>
public class ButtonRestart : MonoBehaviour
{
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
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}

	}
}
