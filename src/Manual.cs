/*
 * Shows a help image laid out for a 1280 by 720 screen; when a touch ends while it is showing, it
 * hides itself and brings back the main menu buttons, texts and menu script. Start scales myRect
 * to the current screen, LateUpdate rescales it when the screen size changes, and OnGUI copies it
 * to the texture's pixel inset at a fixed aspect.
 */
using UnityEngine;

public class Manual : MonoBehaviour {
	public Rect myRect; 	 
	/// <summary>
	/// These are static, so every Manual instance shares them. posX through shirina are scratch
	/// copies of myRect; scrinWidth and scrinHeight hold the screen size myRect was last scaled
	/// for.
	/// </summary>
	static float posX;
	static float posY;
	static float vysota;
	static float shirina;
	static float GuiVysota;
	static float GuiShirina;
	
	static float scrinWidth;
	static float scrinHeight;
	static float balansWidth;
	static float balansHeight;
//--------------------------	
	
	public GameObject scriptsmenu;
	public GUITexture butmusicOn;
	public GUITexture butmusicOff;
	public GUITexture butsoundOn;
	public GUITexture butsoundOff;
	public GUITexture buthelp;
	public GUITexture butquit;
	public GUITexture butlike;
	public GUITexture butweb;
	
	public GUITexture butworld1;
	public GUITexture butworld2;
	public GUITexture butworld3;
	
	public GUIText world1text;
	public GUIText world2text;	
	public GUIText world3text;	
	public GUIText score;
	
	
	public bool manualOnOff;
	bool manualShown;
	
 
	void Start (){
		   
	   posX = myRect.x;
	   posY = myRect.y;
	   vysota = myRect.height;
	   shirina = myRect.width;
	  
	
		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
		
		// Divisor that maps the 1280 by 720 layout to this screen: on a screen 640 wide it is 2,
		// so x 100 becomes 50.
		balansWidth = 1280/scrinWidth;
		balansHeight = 720/scrinHeight;
		
		myRect.x = posX/balansWidth;
		myRect.y = posY/balansHeight;
		myRect.width = shirina/balansWidth;
		myRect.height = vysota/balansHeight;
		
		
		
		// At this point the stored size equals the current screen, so both ratios are 1 and myRect
		// stays as it is.
		GuiCorector();		
	}
//--------------------
	void LateUpdate() {
    if (scrinWidth != Screen.width || scrinHeight != Screen.height) {
		GuiCorector();
			}       
		}   
	
	void GuiCorector () {
		
		posX = myRect.x;
		posY = myRect.y;
		shirina = myRect.width;
		vysota = myRect.height;
				
		// Ratio of old size to new size: going from 640 to 1280 wide gives 0.5, so x 50 becomes
		// 100. The stored size is updated last, so the next LateUpdate sees no change.
		balansWidth = scrinWidth/Screen.width;
		balansHeight = scrinHeight/Screen.height;
		
		myRect.x = posX/balansWidth;
		myRect.y = posY/balansHeight;
		myRect.width = shirina/balansWidth;
		myRect.height = vysota/balansHeight;
		
		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
		
		
	
	}
	
	void OnGUI(){
		// Height always follows width at 1.8 to 1, which overrides the scaled height: a width of
		// 360 gives 200.
		myRect.height=myRect.width/1.8f;
		guiTexture.pixelInset = new Rect(myRect);		
	}	
	
	
	void Update () {
		
		for(int t = 0; t< Input.touchCount; t = t+1){
			

			 // manualOnOff makes the restore run only once; later releases do nothing until it is
			 // set true again. manualShown keeps the release that opened the help, in the same
			 // frame, from closing it.
			 if (Input.GetTouch(t).phase == TouchPhase.Ended && manualOnOff==true && manualShown==true){
				
				scriptsmenu.GetComponent<Menu1Button>().enabled=true;
				butmusicOn.GetComponent<GUITexture>().enabled=true;
				butmusicOff.GetComponent<GUITexture>().enabled=true;
				
				butsoundOn.GetComponent<GUITexture>().enabled=true;
				butsoundOff.GetComponent<GUITexture>().enabled=true;
				butquit.GetComponent<GUITexture>().enabled=true;
				buthelp.GetComponent<GUITexture>().enabled=true;
				butlike.GetComponent<GUITexture>().enabled=true;
				butweb.GetComponent<GUITexture>().enabled=true;
				score.GetComponent<GUIText>().enabled=true;
								
				// Hides the help image itself once the menu is back.
				this.GetComponent<GUITexture>().enabled=false;
				
				//---------------
				butworld1.GetComponent<GUITexture>().enabled=true;
				butworld2.GetComponent<GUITexture>().enabled=true;
				butworld3.GetComponent<GUITexture>().enabled=true;
				world1text.GetComponent<GUIText>().enabled=true;
				world2text.GetComponent<GUIText>().enabled=true;
				world3text.GetComponent<GUIText>().enabled=true;	
				//---------------				
				manualOnOff=false;
			
				
			}
		}		
		manualShown = manualOnOff;
	}
}
