using UnityEngine;

/// <summary>
/// Next button of the finish menu: a tap opens the next scene in the build list.
/// </summary>
public class ButtonLevel : MonoBehaviour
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
					Application.LoadLevel(Application.loadedLevel + 1);
				}
			}
		}

	}
}
