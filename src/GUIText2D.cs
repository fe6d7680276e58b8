/*
 * Scales a GUIText's pixel offset and font size from a 1280x720 layout to the current screen.
 * Start computes scaled values from the authored ones, LateUpdate rescales them after a screen
 * size change, and OnGUI writes them back on every GUI pass. The width ratio scales x only, and
 * the height ratio scales y and font size. For example, on 1920x1080 an offset x of 100 becomes
 * 150 and a font size of 20 becomes 30.
 */
using UnityEngine;

public class GUIText2D : MonoBehaviour
{
	private float pos_X;
	private float pos_Y;

	private float textSize;
	
	private float scrinWidth;
	private float scrinHeight;
	
	private float balansWidth;
	/// <summary>
	/// Static, so every instance shares it, though each instance recomputes it right before using
	/// it.
	/// </summary>
	private static float balansHeight;
	
	 private float pos_X2;
	 private float pos_Y2;
	 private float textSize2;

	void Start()
	{
		
		pos_X = guiText.pixelOffset.x;
		pos_Y = guiText.pixelOffset.y;

		textSize = guiText.fontSize;

		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
		
		balansWidth = 1280f / scrinWidth;
		balansHeight = 720f / scrinHeight;
		
		
		pos_X2 = pos_X / balansWidth; 
		pos_Y2 = pos_Y / balansHeight;

		textSize2 = textSize / balansHeight;
		
	}

	void LateUpdate()
	{
		if(scrinWidth!= Screen.width || scrinHeight!= Screen.height)
		{
			GuiCorector();
		}
	}

	/// <summary>
	/// Rescales the applied offset and font size by the old/new screen size ratios.
	/// </summary>
	void GuiCorector()
	{
		// The offset read here is the one OnGUI already applied, so dividing by old/new screen
		// size carries the scaled layout to the new size.
		pos_X = guiText.pixelOffset.x;
		pos_Y = guiText.pixelOffset.y;

		textSize = guiText.fontSize;

		balansWidth = scrinWidth / Screen.width;
		balansHeight = scrinHeight / Screen.height;

		pos_X2 = pos_X / balansWidth;
		pos_Y2 = pos_Y / balansHeight;
		textSize2 = textSize / balansHeight;

		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
	}

	void OnGUI()
	{		
		
		guiText.pixelOffset = new Vector2 (pos_X2, pos_Y2); 
		// The cast truncates, so a scaled size of 29.9 becomes 29.
		guiText.fontSize = (int)textSize2;
	}
}
