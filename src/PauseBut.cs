using UnityEngine;

/// <summary>
/// Sets the pause flag on any touch phase over the button; Paused itself shows the pause menu only
/// on an ended touch.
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
			
			if ( pausbut.HitTest(t1.position) )
			{
				Pause.GetComponent<Paused>().pausd = true;
			}
		}

	}
}
