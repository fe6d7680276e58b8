using UnityEngine;

/// <summary>
/// Sets the pause flag on a touch that ends over the button, the same touch on which Paused, which
/// updates first, shows the pause menu.
/// </summary>
public class PauseBut : MonoBehaviour
{

	public GUITexture pausbut;
	public GameObject Pause;

	void Update ()
	{

	int nTouch = Input.touchCount;

	for(int i = 0; i < nTouch; i++)
		{
			
		Touch t1 = Input.GetTouch(i);
			
			if ( pausbut.HitTest(t1.position) && t1.phase == TouchPhase.Ended )
			{
				Pause.GetComponent<Paused>().pausd = true;
			}
		}

	}
}
