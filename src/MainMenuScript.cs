/*
 * Runs the main menu. Start loads textures into the GUI styles and lays out every rectangle as
 * fractions of the screen size. Update turns the Escape key into either opening the quit dialog or
 * closing whatever panel is open. OnGUI draws one screen per frame, chosen from the shared flags
 * showHelp, showUpgrades, showOptions, isLoading and ExitDialog. The upgrades panel spends
 * Common.score to unlock weapons stored in PlayerPrefs and mirrored into changeWeapons, the
 * options panel stores music volume and aiming sensitivity, and the help panel hides the banner ad
 * while it is open.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Screen size in pixels, read once in Start; every rectangle is computed from these, so the
	/// layout keeps the size the screen had at Start.
	/// </summary>
	private int w;
	private int h;
	private Texture HelpTex;
	private Texture HelpDialogTex;
	private Texture UpgradesDialogTex;
	private Texture OptionsDialogTex;
	private Texture TitleTex;
	private Texture LoadingTex;
	/// <summary>
	/// Set only by the Play button; while it is true OnGUI draws the loading screen instead of the
	/// menu buttons.
	/// </summary>
	private bool isLoading;
	/// <summary>
	/// While any of these panel flags is set, MapMenu is not drawn; Escape clears all three at
	/// once.
	/// </summary>
	private bool showHelp;
	private bool showUpgrades;
	private bool showOptions;
	public GUIStyle MainGUI;
	public GUIStyle AboutMoreAppsStyle;
	public GUIStyle PlayBtnStyle;	public GUIStyle UpgradesBtnStyle;	public GUIStyle OptionsBtnStyle;	public GUIStyle MoreAppsStyle;	public GUIStyle HelpBtnStyle;	public GUIStyle BackButtonStyle;
	private bool firstStart = true;	
	private LTRect         HelpWindowRect;
	private LTRect         HelpDialogWindowRect;
	public  GUIStyle beretta_style;
	public GUIStyle ak47_style;
	public GUIStyle m4a1_style;
	public GUIStyle shotgun_style;
	public GUIStyle grenade_style;
	private Texture2D lockImage;
	public float hSliderValue = 0.5f;
	/// <summary>
	/// count set to 1 by Escape makes OnGUI draw the quit dialog; the No button sets it back to 0
	/// together with ExitDialog.
	/// </summary>
	public float sensitivity = 20;	private LTRect SoundBtnRect;	private LTRect TileBtnRect;	private LTRect PlayBtnRect;	private LTRect OptionsBtnRect;	private LTRect HelpBtnRect;	private LTRect MoreAppsBtnRect;	private LTRect UpgradesBtnRect;	private LTRect TitleTexRect;	public int count;
	public GUIStyle QuitDialog;
	public GUIStyle noButtonStyle;
	public GUIStyle yesButtonStyle;
	private LTRect exitDialogRect;
	private LTRect noButtonRect;
	private LTRect yesButtonRect;
	/// <summary>
	/// While true, OnGUI returns right after the quit dialog, so no menu or panel is drawn or
	/// clickable beneath it.
	/// </summary>
	private bool ExitDialog;
	private Texture SoundOn;
	private Texture SoundOff;
	
	public bool sound;	public AudioClip ClickSound;	public GUISkin Mainskin;	public static GoogleMobileAdsDemoScript script;
    private GameObject obj;
    /// <summary>
    /// Static, so it keeps its value across scene loads: only the first Start in the running
    /// process loads the display ad.
    /// </summary>
    public static bool isMenuAds = true;
	public void Awake()
    {
        // Needs a GameObject named "ads" in the scene; if Find returns null, the GetComponent call
        // throws and script stays unset.
        obj=GameObject.Find("ads");
        script=(GoogleMobileAdsDemoScript)obj.GetComponent("GoogleMobileAdsDemoScript");
    }
	void Start () {
		w = Screen.width;
		h = Screen.height;
		sound = true;
		ExitDialog = false;
		
		TitleTex = Resources.Load("title") as Texture;
		LoadingTex = Resources.Load("LoadingBg") as Texture;
		HelpDialogTex = Resources.Load("helpDialog") as Texture;
		HelpTex = Resources.Load("help") as Texture;
		UpgradesDialogTex = Resources.Load("UpgradesDialog") as Texture;
		OptionsDialogTex = Resources.Load("OptionsDialog") as Texture;
		beretta_style.normal.background = Resources.Load("weapon-selection-beretta") as Texture2D;
		ak47_style.normal.background = Resources.Load("weapon-selection-ak47") as Texture2D;
		m4a1_style.normal.background = Resources.Load("weapon-selection-M4") as Texture2D;
		shotgun_style.normal.background = Resources.Load("weapon-selection-shotgun") as Texture2D;
		grenade_style.normal.background = Resources.Load("weapon-selection-frag") as Texture2D;
		lockImage = Resources.Load("lock-on") as Texture2D;
		
		SoundOn = Resources.Load("btnSound") as Texture;
		SoundOff = Resources.Load("btnSoundPressed") as Texture;
		// Hover and active share the pressed image, so a button looks pressed both under the
		// pointer and while held.
		OptionsBtnStyle.normal.background = Resources.Load("btnOptions") as Texture2D;
		OptionsBtnStyle.hover.background =  Resources.Load("btnOptionsPressed") as Texture2D;
		OptionsBtnStyle.active.background = Resources.Load("btnOptionsPressed") as Texture2D;
		PlayBtnStyle.normal.background = Resources.Load("btnPlay") as Texture2D;
		PlayBtnStyle.hover.background =  Resources.Load("btnPlayPressed") as Texture2D;
		PlayBtnStyle.active.background = Resources.Load("btnPlayPressed") as Texture2D;
		UpgradesBtnStyle.normal.background = Resources.Load("btnUpgrades") as Texture2D;
		UpgradesBtnStyle.hover.background =  Resources.Load("btnUpgradesPressed") as Texture2D;
		UpgradesBtnStyle.active.background = Resources.Load("btnUpgradesPressed") as Texture2D;
		HelpBtnStyle.normal.background = Resources.Load("btnHelp") as Texture2D;
		HelpBtnStyle.hover.background = Resources.Load("btnHelpPressed") as Texture2D;
		HelpBtnStyle.active.background = Resources.Load("btnHelpPressed") as Texture2D;
		MoreAppsStyle.normal.background = Resources.Load("btnMoreApps") as Texture2D;
		MoreAppsStyle.hover.background = Resources.Load("btnMoreAppsPressed") as Texture2D;
		MoreAppsStyle.active.background = Resources.Load("btnMoreAppsPressed") as Texture2D;
		BackButtonStyle.normal.background = Resources.Load("btnBack") as Texture2D;
		BackButtonStyle.hover.background = Resources.Load("btnBackPressed") as Texture2D;
		BackButtonStyle.active.background = Resources.Load("btnBackPressed") as Texture2D;
		
		// Full-screen rect used as group and background for the help, upgrades and options panels;
		// because it starts at 0,0, coordinates inside those groups match screen coordinates.
		HelpDialogWindowRect = new LTRect(0,0,w,h);
		HelpWindowRect = new LTRect(0.025f * w, 0.28f * h, 0.95f * w, 0.68f * h);
		SoundBtnRect  =        new LTRect(0.03f * w,0.03f* h,0.06f*w, 0.05f*w);
		TileBtnRect   =        new LTRect(0 * w, 0.05f*h, 0.9f * w, 0.3f * h);
		TitleTexRect     =     new LTRect(0.3f*w,0.55f* h, 0.4f*w, 0.2f * w);
		// Heights come from w rather than h, so buttons keep a fixed aspect ratio; at 1280x720
		// this is at (64,108) sized 256x102.4, and each later menu button sits 0.15*h (108 px)
		// lower.
		PlayBtnRect  =         new LTRect(0.05f*w,0.15f* h, 0.2f*w, 0.08f * w);
		UpgradesBtnRect  =     new LTRect(0.05f*w,0.3f* h, 0.2f*w, 0.08f * w);
		OptionsBtnRect   =     new LTRect(0.05f*w,0.45f* h, 0.2f*w, 0.08f * w);
		HelpBtnRect  =         new LTRect(0.05f*w,0.6f* h, 0.2f*w, 0.08f * w);
		MoreAppsBtnRect   =    new LTRect(0.05f*w,0.75f* h, 0.2f*w, 0.08f * w);
		count = 0;
		QuitDialog.normal.background = Resources.Load("quitDialog") as Texture2D;
		noButtonStyle.normal.background = Resources.Load("btnNo") as Texture2D;
		noButtonStyle.active.background = Resources.Load ("btnNoPressed") as Texture2D;
		yesButtonStyle.normal.background = Resources.Load("btnYes") as Texture2D;
		yesButtonStyle.active.background = Resources.Load ("btnYesPressed")as Texture2D;
		// Centers a 0.8w by 0.6h box: at 1280x720 it starts at (128,144) and is 1024x432.
		exitDialogRect = new LTRect(0.5f*w-0.5f*w*0.8f,0.5f*h-0.5f*h*0.6f,0.8f*w,0.6f*h);
		// Yes and No share a row 0.15*w below 0.32*h, with left edges at 0.32*w and 0.58*w.
		yesButtonRect = new LTRect(0.5f*w-0.25f*w+0.07f*w,0.5f*h-0.18f*h+0.15f*w,0.08f*w,0.08f*w);
		noButtonRect = new LTRect(0.5f*w-0.25f*w+0.33f*w,0.5f*h-0.18f*h+0.15f*w,0.08f*w,0.08f*w);
		
	        // Clearing the static flag after the first load keeps later returns to the menu from
	        // loading another ad.
	        if (isMenuAds) {
            loadDisplayAd();
            isMenuAds = false;
        }
	}
	
	void Update () {
		// With no panel open, Escape opens the quit dialog; with a panel open, it closes all
		// panels instead, acting as a back button.
		if(Input.GetKeyDown (KeyCode.Escape)){
			if(!showHelp && !showUpgrades && !showOptions){
			
			count = 1;
			ExitDialog = true;
			}
			else
			{
				// Help hides the banner on every frame it is drawn, so leaving it through Escape
				// must show the banner again, as its Back button does.
				if(showHelp)
					GoogleMobileAdsDemoScript.ShowBanner();
			showHelp = false;
			showUpgrades = false;
			showOptions = false;
			}
		}
		
		
	}
	
	void OnGUI(){
		
		// The quit dialog is drawn before the early return so it stays clickable; Yes quits the
		// application and No clears both quit flags.
		if(count == 1){
					
			GUI.Box(exitDialogRect.rect, "", QuitDialog);
			if(GUI.Button(yesButtonRect.rect,"",yesButtonStyle))
				Application.Quit();
			if(GUI.Button(noButtonRect.rect,"",noButtonStyle)){
				count = 0;
				ExitDialog = false;
			}
		}
		if(ExitDialog){
		return;
		}
		if(showHelp) {
			GoogleMobileAdsDemoScript.HideBanner();

			ShowhelpWindow();
		}
		if(showUpgrades)
			ShowUpgradesWindow();
		if(showOptions)
			ShowOptionsWindow();
		if(isLoading)
			ShowLoading();	
	  // The menu is drawn only when no panel and no loading screen is showing.
	  if (!showUpgrades && !showHelp && !showOptions && !isLoading)
			MapMenu();
	}
	
	
	
	void MapMenu(){
		// Sets GUI alpha to fully opaque while keeping the current RGB, so a leftover alpha in
		// GUI.color does not fade the menu.
		float a = 1;
		Color temp= GUI.color;
		temp.a = a;
		GUI.color = temp;
		GUI.DrawTexture(TitleTexRect.rect,TitleTex);
		if(GUI.Button (PlayBtnRect.rect,"",PlayBtnStyle)) {
			// isLoading is set before LoadLevel so the following OnGUI passes draw the loading
			// screen rather than the menu.
			isLoading = true;
			Application.LoadLevel(1);
		}
		if(GUI.Button(OptionsBtnRect.rect,"",OptionsBtnStyle))
			showOptions = true;
		if(GUI.Button(UpgradesBtnRect.rect,"",UpgradesBtnStyle))
			showUpgrades = true;
		if(GUI.Button (HelpBtnRect.rect,"",HelpBtnStyle))
			showHelp = true;
		if(GUI.Button (MoreAppsBtnRect.rect,"",MoreAppsStyle)) 
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");	
	}
	void ShowhelpWindow(){
	
	      
	      
		GUI.BeginGroup(HelpDialogWindowRect.rect);
		GUI.DrawTexture(HelpDialogWindowRect.rect,HelpTex);
		// Back button centered horizontally: x = 0.5w - 0.075w = 0.425w, width 0.15w.
		if(GUI.Button(new Rect(0.5f*w-0.5f*w*0.15f, 0.8f*h,0.15f*w,0.06f*w),"",BackButtonStyle)){
		showHelp = false;
        GoogleMobileAdsDemoScript.ShowBanner();

	}
		GUI.EndGroup();
	
	}
	void ShowUpgradesWindow(){
		GUI.BeginGroup(HelpDialogWindowRect.rect);
		GUI.DrawTexture(HelpDialogWindowRect.rect,UpgradesDialogTex);
		// The Beretta tile has no unlock action and never draws a lock.
		GUI.Button(new Rect(0.05f*w,0.2f*w,0.25f*w,0.15f*w),"",beretta_style);
		// RepeatButton returns true on every frame it is held, but the PlayerPrefs check lets the
		// purchase happen only once. The score must exceed the price: with exactly 500 the AK47
		// stays locked, while 501 unlocks it and leaves 1.
		if(GUI.RepeatButton(new Rect(0.05f*w,0.38f*w,0.25f*w,0.15f*w),"",ak47_style)) {
			if(PlayerPrefs.GetInt("AK47",0) == 0)
			{
				if(Common.score > 500)
				{
					PlayerPrefs.SetInt("AK47",1);
					changeWeapons.ak47 = 1;
					Common.score -= 500;
				}
			}
		}
		// Drawn after the button, so the lock disappears in the same pass that stores the
		// purchase; it sits 0.09w right and 0.03w down inside its 0.25w-wide tile.
		if(PlayerPrefs.GetInt("AK47",0) == 0)
			GUI.DrawTexture(new Rect(0.05f*w+0.09f*w,0.38f*w+0.03f*w,0.08f*w,0.08f*w),lockImage);
		// The M4A1, shotgun and grenade tiles repeat the AK47 pattern with prices 750, 1000 and
		// 2000, each saved under its own PlayerPrefs key and mirrored into changeWeapons.
		if(GUI.RepeatButton(new Rect(0.5f*w-0.5f*w*0.25f,0.2f*w,0.25f*w,0.15f*w),"",m4a1_style))
		{
			if(PlayerPrefs.GetInt("M4A1",0) == 0)
			{
				if(Common.score > 750)
				{
					PlayerPrefs.SetInt("M4A1",1);
					changeWeapons.m4a1 = 1;
					Common.score -= 750;
				}
			}
		}
		if(PlayerPrefs.GetInt("M4A1",0) == 0)
			GUI.DrawTexture(new Rect(0.5f*w-0.5f*w*0.25f+0.09f*w,0.2f*w+0.03f*w,0.08f*w,0.08f*w),lockImage);
		
		if(GUI.RepeatButton(new Rect(0.7f*w,0.2f*w,0.25f*w,0.15f*w),"",shotgun_style))
		{
			if(PlayerPrefs.GetInt("SHOTGUN",0) == 0)
			{
				if(Common.score > 1000)
				{
					PlayerPrefs.SetInt("SHOTGUN",1);
					changeWeapons.shotgun = 1;
					Common.score -= 1000;
				}
			}
		}
		if(PlayerPrefs.GetInt("SHOTGUN",0) == 0)
			GUI.DrawTexture(new Rect(0.7f*w+0.09f*w,0.2f*w+0.03f*w,0.08f*w,0.08f*w),lockImage);
		
		if(GUI.RepeatButton(new Rect(0.7f*w,0.38f*w,0.25f*w,0.15f*w),"",grenade_style))
		{
			if(PlayerPrefs.GetInt("GRENADE",0) == 0)
			{
				if(Common.score > 2000)
				{
					PlayerPrefs.SetInt("GRENADE",1);
					changeWeapons.grenade = 1;
					Common.score -= 2000;
				}
			}
		}
		if(PlayerPrefs.GetInt("GRENADE",0) == 0)
			GUI.DrawTexture(new Rect(0.7f*w+0.09f*w,0.38f*w+0.03f*w,0.08f*w,0.08f*w),lockImage);
		if(GUI.Button(new Rect(0.5f*w-0.5f*w*0.15f, 0.75f*h,0.15f*w,0.06f*w),"",BackButtonStyle))
			
			showUpgrades = false;
		
		GUI.EndGroup();
		
		
	}
	void ShowLoading(){
            GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
		MainGUI.fontSize = 76;
		MainGUI.normal.textColor = Color.white;
		// Centers a 0.3w by 0.1w label: its left edge is at 0.35w and its top is 0.05w above
		// mid-height.
		GUI.Label(new Rect(0.5f*w-0.3f*w*0.5f,0.5f*h-0.1f*w*0.5f,0.3f*w,0.1f*w),"Loading...", MainGUI);

	}
	void ShowOptionsWindow(){
		
		
		// Mainskin stays active for the rest of this OnGUI pass, including the Back button below.
		GUI.skin = Mainskin;
		GUI.BeginGroup(HelpDialogWindowRect.rect);
		GUI.DrawTexture(HelpDialogWindowRect.rect,OptionsDialogTex);
		GUIStyle styleOptions = new  GUIStyle(GUI.skin.GetStyle("label"));
		styleOptions.fontSize = 16;
		styleOptions.normal.textColor = Color.green;
		GUI.Label(new Rect(0.35f * w,0.2f * w,0.4f * w,0.08f * w),"Background Music Volume",styleOptions);
		// The slider is fed the stored MUSIC value, falling back to hSliderValue when none is
		// stored, and its result is written back every frame, so the saved value tracks the
		// slider.
		hSliderValue = GUI.HorizontalSlider (new Rect(0.35f * w,0.25f * w,0.4f * w,0.08f * w),PlayerPrefs.GetFloat("MUSIC",hSliderValue), 0f, 1f);  
		PlayerPrefs.SetFloat("MUSIC",hSliderValue);
		GUI.Label(new Rect(0.35f * w,0.32f * w,0.4f * w,0.08f * w),"Aiming Sensativity",styleOptions);
		// Sensitivity defaults to 15 when unsaved, and the slider limits it to the range 5 to 25.
		sensitivity = GUI.HorizontalSlider (new Rect(0.35f * w,0.38f * w,0.4f * w,0.08f * w),PlayerPrefs.GetFloat("SENSITIVITY", 15), 5f, 25f);  
		PlayerPrefs.SetFloat("SENSITIVITY",sensitivity);
		
		if(GUI.Button(new Rect(0.5f*w-0.5f*w*0.15f, 0.8f*h,0.15f*w,0.06f*w),"",BackButtonStyle))
		showOptions = false;
		
		GUI.EndGroup();
		
		
	}
	/// <summary>
	/// Initializes the ad section as a display ad, then caches and loads it, in that order; being
	/// static, it needs no instance.
	/// </summary>
	public static void loadDisplayAd() {
        AdController.initAdWithSectionId("YOUR_AD_SECTION_ID" , AdController.TYPE_DISPLAY); 
        AdController.loadAdToCache();
        AdController.loadAd();
    }
	
}
