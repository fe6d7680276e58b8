using UnityEngine;

/// <summary>
/// Play button of the intro: a tap opens the menu.
/// </summary>
public class ButtonPlayMenu : MonoBehaviour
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
					Application.LoadLevel(1);
				}
			}
		}

	}
}
