/*
 * Draws the start menu with Unity's immediate-mode GUI and keeps game time frozen while it shows.
 * Button rectangles are laid out in a fixed 1024 by 600 space and scaled to the real screen on
 * every pass. The shared Common.paused flag decides whether the top button continues the game or
 * starts a new one. Choosing that button, upgrades or options deactivates this menu object.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public static bool isMenuAds=true;
	
	public GUISkin mainSkin;
	public GUIStyle newgame_style, continue_style, moreapps, upgrades_style, options_style;
	public float originalWidth=1024, originalHeight=600; 
	Vector3 scale;
	float buttonStartX=469, gap= 70;
	public GameObject upgrades, options;
	
	void Start ()
	{
		// Zero timeScale stops physics and scaled time, so the game waits behind the menu until a
		// button sets it back to 1.
		Time.timeScale = 0;
		newgame_style.normal.background = (Texture2D) Resources.Load("play-btn-on");
		newgame_style.active.background = (Texture2D) Resources.Load("play-btn-off");
		continue_style.normal.background = (Texture2D) Resources.Load("continue-btn-on");
		continue_style.active.background = (Texture2D) Resources.Load("continue-btn-off");
		moreapps.normal.background = (Texture2D) Resources.Load("moreapps-btn-on");
		moreapps.active.background = (Texture2D) Resources.Load("moreapps-btn-off");
		
		upgrades_style.normal.background = (Texture2D) Resources.Load("upgrades-btn-on");
		upgrades_style.active.background = (Texture2D) Resources.Load("upgrades-btn-off");
		
		options_style.normal.background = (Texture2D) Resources.Load("options-btn-on");
		options_style.active.background = (Texture2D) Resources.Load("options-btn-off");
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void OnGUI ()
	{
		// A 2048 by 1200 screen gives a scale of (2, 2, 1), so the button at (469, 140) is drawn
		// at (938, 280) at twice its size.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;

		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.skin = mainSkin;
		GUI.Box(new Rect(362,75,350,420),string.Empty);
		// When the game is paused, the top slot resumes play without a reset; otherwise it resets
		// the game before unfreezing time.
		if(Common.paused)
		{
			if(GUI.Button(new Rect(buttonStartX,140,140,50),string.Empty,continue_style))
			{
				Time.timeScale = 1;
				this.gameObject.SetActiveRecursively(false);
				Common.paused = false;
				Common.menuShowing = false;
			}
		}
		else if(GUI.Button(new Rect(buttonStartX,140,140,50),string.Empty,newgame_style))
		{
			Common.resetGame();
			Time.timeScale = 1;
			this.gameObject.SetActiveRecursively(false);
			Common.menuShowing = false;
		}
		
		if(GUI.Button(new Rect(buttonStartX,380,140,50),string.Empty, moreapps))
			print("button 1 clicked");
		if(GUI.Button(new Rect(buttonStartX,300,140,50),string.Empty, upgrades_style))
		{
			this.gameObject.SetActiveRecursively(false);
			upgrades.SetActiveRecursively(true);
		}
		if(GUI.Button(new Rect(buttonStartX,220,140,50),string.Empty, options_style))
		{
			this.gameObject.SetActiveRecursively(false);
			options.SetActiveRecursively(true);
		}
	}
	
	public static void loadDisplayAd()
	{
		// Initializes the ad section as a display ad, then caches it and loads it, in that order.
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
}
