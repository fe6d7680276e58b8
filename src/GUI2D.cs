using UnityEngine;

/// <summary>
/// Scales a GUITexture rect laid out for a 1280x720 reference to the current screen; the static
/// fields are shared by every instance, the screen size that each one last scaled to is its own.
/// </summary>
public class GUI2D : MonoBehaviour
{
	public Rect myRect;
	static float posX;
	static float posY;
	static float vysota;
	static float shirina;
		
	static float GuiVysota;
	static float GuiShirina;
	
	float scrinWidth;
	float scrinHeight;
	
	static float balansWidth;
	static float balansHeight;

	void Start()
	{
		posX = myRect.x;
		posY = myRect.y;
		vysota = myRect.height;
		shirina = myRect.width;
		
		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
		
		// Reference/actual ratio; at 1920x1080 it is 0.667, so a 100 px rect becomes 150 px.
		balansWidth = 1280f / scrinWidth;
		balansHeight = 720f / scrinHeight;
		
		myRect.x = posX / balansWidth;
		myRect.y = posY / balansHeight;
		
		myRect.width = shirina / balansWidth;
		myRect.height = vysota / balansHeight;

		GuiCorector();
	}

	void LateUpdate()
	{
		if(scrinWidth!= Screen.width || scrinHeight!= Screen.height)
		{
			GuiCorector();
		}
	}

	void GuiCorector()
	{
		posX = myRect.x;
		posY = myRect.y;
		shirina = myRect.width;
		vysota = myRect.height;

		// On resize, scales by the old/new size ratio applied to the already scaled rect, keeping
		// it proportional.
		balansWidth = scrinWidth / Screen.width;
		balansHeight = scrinHeight / Screen.height;

		myRect.x = posX / balansWidth;
		myRect.y = posY / balansHeight;
		
		myRect.width = shirina / balansWidth;
		myRect.height = vysota / balansHeight;

		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
	}

	void OnGUI()
	{		
		// Width is forced to equal height, so every rect ends up square whatever width was set.
		myRect.width = myRect.height;
		guiTexture.pixelInset = new Rect(myRect);
	}
}
