using UnityEngine;

/// <summary>
/// Exit button of the pause and finish menus: a tap sets the time scale back to 1 and opens the
/// menu.
/// </summary>
public class ButtonExit : MonoBehaviour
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
					Application.LoadLevel(1);
				}
			}
		}

	}
}
