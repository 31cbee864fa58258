/*
 * Draws the in-game HUD and drives the pause, upgrade shop, game-over and quit-confirmation
 * windows with Unity's immediate-mode GUI. Update toggles the pause request on Escape. OnGUI then
 * picks the windows to draw from showPause, showUpgrades, Common.gameOver and the AlertDialog and
 * count pair. It freezes time through Time.timeScale and mirrors the state into the shared
 * Common.paused and Common.menuShowing flags. Layouts are fractions of the screen size captured
 * once in Start. Leaving for the menu or restarting resets those shared flags before a level is
 * loaded.
 */
using UnityEngine;

public class hud : MonoBehaviour
{
	/// <summary>
	/// Each ad flag is cleared after its first use, so this object shows that interstitial at most
	/// once, even though OnGUI runs several times per frame.
	/// </summary>
	public bool isChartBostAds = true;
	public bool showHeyzapAd = true;

	public GUISkin mainSkin;
	public Texture PauseDialogTex, GameOverDialogTex;
	public LTRect PauseDialogRect,GameOverDialogRect;
	public GUIStyle fenceWooden,fenceMetal, fenceBarbed, bullets, Score, Pause;
	public GUIStyle ResumeBtnStyle, UpgradesBtnStyle, MenuBtnStyle, RestartBtnStyle;
	public GUIStyle beretta_style, ak47_style, m4a1_style, shotgun_style, grenade_style, BackButtonStyle;
		
	Texture2D lockImage;
	bool showUpgrades = false;
	LTRect UpgradesDialogWindowRect;
	Texture UpgradesDialogTex;
	
	Texture2D blood;
	bool showpause = false;
	Vector3 scale;
	public GameObject player;
	float w, h;

	private bool showPause;
	
	void Start ()
	{	
		// The screen size is read only here, so every rectangle below keeps the size that fits the
		// resolution at start.
		w = Screen.width;
		h = Screen.height;
		
		player = GameObject.Find("Player");
		fenceWooden.normal.background = Resources.Load("fence-2") as Texture2D;
		fenceMetal.normal.background = Resources.Load("fence-3") as Texture2D;
		fenceBarbed.normal.background = Resources.Load("fence-1") as Texture2D;
		bullets.normal.background = Resources.Load("bullet-counter") as Texture2D;
		Score.normal.background = (Texture2D)Resources.Load("dollar");
		Pause.normal.background = (Texture2D)Resources.Load("pause");
		blood = (Texture2D) Resources.Load("blood");
		
		ResumeBtnStyle.normal.background = Resources.Load("btnResume") as Texture2D;
		ResumeBtnStyle.hover.background = Resources.Load("btnResumePressed") as Texture2D;
		ResumeBtnStyle.active.background = Resources.Load("btnResumePressed") as Texture2D;
		UpgradesBtnStyle.normal.background = Resources.Load("btnUpgrades") as Texture2D;
		UpgradesBtnStyle.hover.background = Resources.Load("btnUpgradesPressed") as Texture2D;
		UpgradesBtnStyle.active.background = Resources.Load("btnUpgradesPressed") as Texture2D;
		MenuBtnStyle.normal.background = Resources.Load("btnMenu") as Texture2D;
		MenuBtnStyle.hover.background = Resources.Load("btnMenuPressed") as Texture2D;
		MenuBtnStyle.active.background = Resources.Load("btnMenuPressed") as Texture2D;
		RestartBtnStyle.normal.background = Resources.Load("btnRestart") as Texture2D;
		RestartBtnStyle.hover.background = Resources.Load("btnRestartPressed") as Texture2D;
		RestartBtnStyle.active.background = Resources.Load("btnRestartPressed") as Texture2D;
		
		beretta_style.normal.background = (Texture2D)Resources.Load("weapon-selection-beretta");
		ak47_style.normal.background = (Texture2D)Resources.Load("weapon-selection-ak47");
		m4a1_style.normal.background = (Texture2D)Resources.Load("weapon-selection-M4");
		shotgun_style.normal.background = (Texture2D)Resources.Load("weapon-selection-shotgun");
		grenade_style.normal.background = (Texture2D)Resources.Load("weapon-selection-frag");
		BackButtonStyle.normal.background = Resources.Load("btnBack") as Texture2D;
		BackButtonStyle.hover.background = Resources.Load("btnBackPressed") as Texture2D;
		BackButtonStyle.active.background = Resources.Load("btnBackPressed") as Texture2D;
		UpgradesDialogWindowRect = new LTRect(0,0,w,h);
		UpgradesDialogTex = Resources.Load("UpgradesDialog") as Texture;
		lockImage = (Texture2D)Resources.Load("lock-on");
		
		PauseDialogTex = Resources.Load("pauseDialog") as Texture;
		GameOverDialogTex = Resources.Load("gameOverDialog") as Texture;
		// Each dialog is centered by starting at half the screen minus half its own size. With w =
		// 1000 the pause dialog spans x 200 to 800, and its height of 0.8h starts at 0.1h.
		PauseDialogRect = new LTRect((0.5f*w)-((0.5f*w)*(0.6f)),(0.5f*h)-((0.5f*h)*(0.8f)),0.6f*w,0.8f*h);
		GameOverDialogRect = new LTRect((0.5f*w)-((0.5f*w)*(0.7f)),(0.5f*h)-((0.5f*h)*(0.5f)),0.7f*w,0.5f*h);	
		
		// Setting count to 1 and AlertDialog to true shows the quit confirmation, so both start
		// cleared.
		AlertDialog = false;
		QuitDialog.normal.background = Resources.Load("alertDialog") as Texture2D;
		noButtonStyle.normal.background = Resources.Load("btnNo") as Texture2D;
		noButtonStyle.active.background = Resources.Load("btnNoPressed") as Texture2D;
		yesButtonStyle.normal.background = Resources.Load("btnYes") as Texture2D;
		yesButtonStyle.active.background = Resources.Load("btnYesPressed") as Texture2D;
		count = 0;
		
		exitDialogRect = new LTRect((0.5f*w)-((0.5f*w)*(0.8f)),(0.5f*h)-((0.5f*h)*(0.6f)),0.8f*w,0.6f*h);
		// The yes and no buttons sit at 0.32w and 0.58w and are squares of 0.08w. Their vertical
		// offset mixes height and width fractions.
		yesButtonRect = new LTRect(((0.5f*w)-(0.25f*w)+(0.07f*w)),((0.5f*h)-(0.18f*h))+(0.15f*w),0.08f*w,0.08f*w);
		noButtonRect = new LTRect(((0.5f*w)-(0.25f*w)+(0.33f*w)),((0.5f*h)-(0.18f*h))+(0.15f*w),0.08f*w,0.08f*w);
	}
	
	void Update ()
	{
		// Escape is ignored during game over or while the shop is open. Pausing only sets
		// showPause and leaves OnGUI to freeze time; unpausing restores time and the shared flags
		// right here.
		if(Input.GetKeyDown(KeyCode.Escape) && !Common.gameOver && !showUpgrades)
		{
			if(!showPause)
			{
				showPause = true;
			}
			else
			{
				showPause = false;
				Time.timeScale = 1;
				Common.paused = false;
				Common.menuShowing = false;
			}
			
		}
	}

	public GUIStyle QuitDialog;
	public GUIStyle noButtonStyle;
	public GUIStyle yesButtonStyle;
	bool AlertDialog;
	public int count;

	LTRect exitDialogRect, noButtonRect, yesButtonRect;
	bool ExitDialog;
	void OnGUI () 
	{
		// The confirmation box is drawn before everything else; its yes button leaves for scene
		// index 0.
		if(count == 1)
		{
			GUI.Box(exitDialogRect.rect, string.Empty, QuitDialog);
			
			if(GUI.Button(yesButtonRect.rect, string.Empty, yesButtonStyle))
			{
				GoogleMobileAdsDemoScript.HideBanner();
				showPause = false;
				Time.timeScale = 1;
				Common.paused = false;
				Common.menuShowing = false;
				AudioListener.pause = false;
				// timeScale, the pause flags and the audio pause are static or global and would carry
				// into level 0, so they are reset before loading.
				Application.LoadLevel(0);
			}
			
			if(GUI.Button(noButtonRect.rect, string.Empty, noButtonStyle))
			{
				count = 0;
				AlertDialog = false;
			}
		}
		
		// While the confirmation is up, every other window and the HUD are skipped. showPause
		// stays set, so the pause window returns after No.
		if(!AlertDialog)
		{
			if(showPause)
			{
				// These values are reapplied on every GUI pass while showPause holds, so the pause
				// stays in force until a button or Escape clears showPause.
				Time.timeScale = 0;
				Common.menuShowing = true;
				Common.paused = true;
				ShowPausedWindow();
			}//showPause
			
			// In the pass where Upgrades is pressed, the pause window and the shop both draw,
			// because that button sets showUpgrades before this check.
			if(showUpgrades)
			{
				ShowUpgradesWindow();
			}//showUpgrades
			else if(Common.gameOver)
			{
				// Time stops while the game-over window shows, until one of its buttons ends the game
				// over and reloads a level.
				Time.timeScale=0;
				ShowGameOverWindow();				
			}
			else
			{
				GUI.skin = mainSkin;
				if(GUI.Button(new Rect(0.02f*w,0.05f*h,0.15f*w,0.15f*h),string.Empty, fenceBarbed)){}
				if(GUI.Button(new Rect(0.02f*w,0.28f*h,0.15f*w,0.15f*h),string.Empty,fenceMetal))
					Debug.Log("Looking Metal");
				if(GUI.Button(new Rect(0.02f*w,0.51f*h,0.15f*w,0.15f*h),string.Empty,fenceWooden)){}
				if(GUI.Button(new Rect(0.94f*w,0.005f*h,0.05f*w,0.08f*h),string.Empty,bullets)){}
				GUI.Button(new Rect(0.86f*w,0.01f*h,0.05f*w,0.08f*h),string.Empty,Score);
				if(GUI.Button(new Rect(0.9f*w,0.48f*h,0.08f*w,0.12f*h),string.Empty,Pause))
					showPause = true;
				
				
				// A fresh copy of the skin's label style is made on each pass, so changing its
				// size and colour leaves the skin itself unchanged.
				GUIStyle text_Style = new GUIStyle(mainSkin.GetStyle("label"));
				// Font size follows screen width: a width of 1280 pixels gives 23 here and 25 for
				// the score and ammo labels, since the cast truncates.
				text_Style.fontSize = (int)(Screen.width*0.018f);
				text_Style.normal.textColor = Color.yellow;
					
				GUI.Label(new Rect(0.07f*w,0.21f*h,0.15f*w,0.15f*h),(""+Common.fenceBarbedHealth)+"/50",text_Style);
				GUI.Label(new Rect(0.07f*w,0.43f*h,0.15f*w,0.15f*h),(""+Common.fenceMetalHealth)+"/50",text_Style);
				GUI.Label(new Rect(0.07f*w,0.67f*h,0.15f*w,0.15f*h),(""+Common.fenceWoodenHealth)+"/50",text_Style);
				
				text_Style.fontSize = (int)(Screen.width*0.02f);
				// The format pads the score to four digits, so 42 shows as 0042.
				GUI.Label(new Rect(0.865f*w,0.09f*h,0.06f*w,0.08f*h),Common.score.ToString("0000"),text_Style);
				GUI.Label(new Rect(0.94f*w,0.09f*h,0.06f*w,0.08f*h),Common.noOfBulletsLeft.ToString()+"/"+Common.currentWeaponClipSize.ToString(),text_Style);
				
				// While a fence is marked as attacked, the blood texture is drawn over that fence
				// button's rectangle.
				if(Common.fbAttacked)
					GUI.DrawTexture(new Rect(0.02f*w,0.05f*h,0.15f*w,0.15f*h),blood);
				
				if(Common.fmAttacked)
					GUI.DrawTexture(new Rect(0.02f*w,0.28f*h,0.15f*w,0.15f*h),blood);
				
				if(Common.fwAttacked)
					GUI.DrawTexture(new Rect(0.02f*w,0.51f*h,0.15f*w,0.15f*h),blood);
			}//else
		}
	}

	public void ShowPausedWindow ()
	{
		if(isChartBostAds)
		{
			Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
			Chartboost.CBBinding.showInterstitial("Default");
			isChartBostAds = false;
		}
		// The buttons below are centered at 0.4w and are 0.2w wide, stacked 0.12h apart with a
		// height of 0.1h.
		GUI.DrawTexture(PauseDialogRect.rect,PauseDialogTex);
			
		if(GUI.Button(new Rect((0.5f*w)-((0.5f*w)*(0.2f)),0.35f*h,0.2f*w,0.1f*h),string.Empty, ResumeBtnStyle))
		{
			showPause = false;
			Time.timeScale = 1;
			Common.paused = false;
			Common.menuShowing = false;
		}
			
		if(GUI.Button(new Rect((0.5f*w)-((0.5f*w)*(0.2f)),0.47f*h,0.2f*w,0.1f*h),string.Empty, UpgradesBtnStyle))
		{
			showUpgrades = true;
			showPause=false;
		}
			
		if(GUI.Button(new Rect((0.5f*w)-((0.5f*w)*(0.2f)),0.59f*h,0.2f*w,0.1f*h),string.Empty, MenuBtnStyle))
		{
			// Opens the quit confirmation rather than leaving at once.
			count = 1;
			AlertDialog = true;
		}
			
		if(GUI.Button(new Rect((0.5f*w)-((0.5f*w)*(0.2f)),0.71f*h,0.2f*w,0.1f*h),string.Empty, RestartBtnStyle))
		{
			showPause = false;			
			Time.timeScale = 1;						
			Common.paused = false;
			Common.menuShowing = false;
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	
	/// <summary>
	/// Buying a weapon needs a score strictly above its price. A purchase sets both the PlayerPrefs
	/// key and the changeWeapons flag, so the unlock is saved and takes effect at once.
	/// RepeatButton fires on every pass while held, but the check on the saved key stops a second
	/// charge. With a score of 500 the AK47 stays locked; at 501 it unlocks and leaves 1.
	/// </summary>
	public void ShowUpgradesWindow ()
	{
		// The group covers the whole screen from (0, 0), so positions inside it match screen
		// coordinates. Vertical positions use width fractions to keep the tiles in proportion.
		GUI.BeginGroup(UpgradesDialogWindowRect.rect);
		GUI.DrawTexture(UpgradesDialogWindowRect.rect,UpgradesDialogTex);
		GUI.Button(new Rect(0.05f*w,0.18f*w,0.25f*w,0.15f*w),string.Empty,beretta_style);
		
		if(GUI.RepeatButton(new Rect(0.05f*w,0.38f*w,0.25f*w,0.15f*w),string.Empty,ak47_style))
			if(PlayerPrefs.GetInt("AK47",0) == 0)
				if(Common.score > 500)
				{
					PlayerPrefs.SetInt("AK47",1);
					changeWeapons.ak47 = 1;
					Common.score -= 500;
				}
			
		// The lock icon sits over a tile until that weapon's key is saved, offset 0.09w right and
		// 0.03w down from the tile's corner.
		if(PlayerPrefs.GetInt("AK47",0) == 0)
			GUI.DrawTexture(new Rect(0.05f*w+(0.09f*w),0.38f*w+(0.03f*w),0.08f*w,0.08f*w),lockImage);
			
		if(GUI.RepeatButton(new Rect(0.38f*w,0.18f*w,0.25f*w,0.15f*w),string.Empty,m4a1_style))
			if(PlayerPrefs.GetInt("M4A1",0) == 0)
				if(Common.score > 750)
				{
					PlayerPrefs.SetInt("M4A1",1);
					changeWeapons.m4a1 = 1;
					Common.score -= 750;
				}
					
		if(PlayerPrefs.GetInt("M4A1",0) == 0)
			GUI.DrawTexture(new Rect(0.38f*w+(0.09f*w),0.18f*w+(0.03f*w),0.08f*w,0.08f*w),lockImage);
			
		if(GUI.RepeatButton(new Rect(0.7f*w,0.18f*w,0.25f*w,0.15f*w),string.Empty,shotgun_style))
			if(PlayerPrefs.GetInt("SHOTGUN",0) == 0)
				if(Common.score > 1000)
				{
					PlayerPrefs.SetInt("SHOTGUN",1);
					changeWeapons.shotgun = 1;
					Common.score -= 1000;
				}
				
		if(PlayerPrefs.GetInt("SHOTGUN",0) == 0)
			GUI.DrawTexture(new Rect(0.7f*w+(0.09f*w),0.18f*w+(0.03f*w),0.08f*w,0.08f*w),lockImage);
			
		if(GUI.RepeatButton(new Rect(0.7f*w,0.38f*w,0.25f*w,0.15f*w),string.Empty,grenade_style))
			if(PlayerPrefs.GetInt("GRENADE",0) == 0)
				if(Common.score > 2000)
				{
					PlayerPrefs.SetInt("GRENADE",1);
					changeWeapons.grenade = 1;
					Common.score -= 2000;
				}
				
		if(PlayerPrefs.GetInt("GRENADE",0) == 0)
			GUI.DrawTexture(new Rect(0.7f*w+(0.09f*w),0.38f*w+(0.03f*w),0.08f*w,0.08f*w),lockImage);
			
		// Back returns to the pause window rather than to play.
		if(GUI.Button(new Rect(0.43f*w,0.75f*h,0.15f*w,0.06f*w),string.Empty,BackButtonStyle))
		{
			showPause = true;
			showUpgrades = false;
		}
			
		GUI.EndGroup();
	}

	public void ShowGameOverWindow ()
	{
		if(showHeyzapAd)
		{
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.show(string.Empty);
			showHeyzapAd = false;
		}
		GUI.DrawTexture(GameOverDialogRect.rect,GameOverDialogTex);
			
		// Both buttons clear gameOver before loading, since that shared static flag would
		// otherwise reopen this window in the new level.
		if(GUI.Button(new Rect(0.28f*w,0.62f*h,0.18f*w,0.08f*h),string.Empty,MenuBtnStyle))
		{
			showPause = false;
			Time.timeScale = 1;
			Common.paused = false;
			Common.menuShowing = false;
			Common.gameOver = false;
			AudioListener.pause = false;
			Application.LoadLevel(0);
		}
			
		if(GUI.Button(new Rect(0.53f*w,0.62f*h,0.18f*w,0.08f*h),string.Empty,RestartBtnStyle))
		{
			showPause = false;			
			Time.timeScale = 1;						
			Common.paused = false;
			Common.menuShowing = false;
			Common.gameOver = false;
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
