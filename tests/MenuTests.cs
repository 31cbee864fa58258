/*
 * Drives the level-0 menu through host commands and checks its drawn controls, the lines its ad
 * components print, PlayerPrefs.txt and Common.score. Each test gets its own fresh folder, but the
 * Runs inside one test share it, so prefs saved by one run are read by the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 0: the menu and the ad components.</summary>
public class MenuTests : HostTest
{
	/// <summary>
	/// Counts lines containing the part, not occurrences.
	/// </summary>
	static int Count (string text, string part) { return text.Split('\n').Count(l => l.Contains(part)); }

	[Fact]
	public void MenuShowsTitleButtonsAndBannerAndLoadsTheDisplayAdOnTheFirstStartOnly ()
	{
		MainMenuScript.isMenuAds = true;
		string first = Run(0, "wait 0.5\nscreen");
		Assert.Contains("DrawTexture 384,396 512x256 title", first);
		foreach (string button in new[] { "64,108 256x102 btnPlay", "64,216 256x102 btnUpgrades", "64,324 256x102 btnOptions", "64,432 256x102 btnHelp", "64,540 256x102 btnMoreApps" })
			Assert.Contains("Button " + button, first);
		Assert.Contains("[Banner] shown", first);
		Assert.Contains("[AdController] init YOUR_AD_SECTION_ID", first);
		// A second start in the same test prints no init line, so the display ad loads only on the
		// first start.
		Assert.DoesNotContain("YOUR_AD_SECTION_ID", Run(0, "wait 0.5"));
	}

	[Fact]
	public void OptionsSlidersSaveMusicAndSensitivityAndMusicFollowsIt ()
	{
		// Opens options, moves both sliders, and checks that the music source follows and both
		// values are saved as floats.
		string text = Run(0, "wait 0.2\ntap 192 375\ntap 857 370\ntap 576 530\nwait 0.1\nobjects");
		Assert.Contains("AudioSource volume=0.799", text);
		string prefs = File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("float\tMUSIC\t0.79", prefs);
		Assert.Contains("float\tSENSITIVITY\t10", prefs);
	}

	[Fact]
	public void UpgradesBuyOnlyAboveThePriceAndStayBought ()
	{
		const string ak47Lock = "DrawTexture 179,524 102x102 lock-on";
		// 500 is too little: the lock stays and the score is untouched; 600 buys and leaves 100.
		Common.score = 500;
		Assert.Contains(ak47Lock, Run(0, "wait 0.2\ntap 192 267\ntap 224 580\nscreen"));
		Assert.Equal(500, Common.score);
		Common.score = 600;
		Assert.DoesNotContain(ak47Lock, Run(0, "wait 0.2\ntap 192 267\ntap 224 580\nscreen"));
		Assert.Equal(100, Common.score);
		// A third run reads the saved purchase, so the AK47 stays unlocked while another weapon's
		// lock remains.
		string again = Run(0, "wait 0.2\ntap 192 267\nscreen");
		Assert.DoesNotContain(ak47Lock, again);
		Assert.Contains("DrawTexture 595,294 102x102 lock-on", again);
	}

	[Fact]
	public void HelpHidesTheBannerAndBackOrEscapeShowsIt ()
	{
		string text = Run(0, "wait 0.2\ntap 192 483\nscreen\ntap 640 614\ntap 192 483\nkey Escape\nscreen");
		Assert.Contains("DrawTexture 0,0 1280x720 help", text);
		// Substring(9) drops "[Banner] "; the banner is shown at start, hidden for help, shown by
		// the back tap, hidden again and shown by Escape.
		Assert.Equal(new[] { "shown", "hidden", "shown", "hidden", "shown" }, text.Split('\n').Where(l => l.StartsWith("[Banner]")).Select(l => l.Substring(9)));
		Assert.Contains("Button 64,108 256x102 btnPlay", Since(text, "[Banner]"));
	}

	[Fact]
	public void MoreAppsOpensTheStorePage ()
	{
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/developer?id=Example+Games", Run(0, "wait 0.2\ntap 192 591"));
	}

	[Fact]
	public void EscapeAsksToQuitNoClosesAndYesEndsTheHost ()
	{
		// No at 790,470 closes the quit dialog; after the second Escape, Yes at 460,470 ends the
		// host, so the trailing objects is never answered.
		string text = Run(0, "wait 0.2\nkey Escape\nscreen\ntap 790 470\nscreen\nkey Escape\ntap 460 470\nobjects");
		Assert.Contains("Box 128,143 1024x432 quitDialog", text);
		Assert.Contains("Button 64,108 256x102 btnPlay", text);
		Assert.DoesNotContain("Main Camera [MainCamera]", text);
	}

	[Fact]
	public void AdComponentsCallTheirServices ()
	{
		string text = Run(0, "wait 0.5\nkey Escape");
		Assert.Equal(1, Count(text, "[playads] load interstitial"));
		Assert.Equal(1, Count(text, "[playads] display interstitial"));
		Assert.Equal(2, Count(text, "[Chartboost] showInterstitial Default"));
		Assert.Equal(1, Count(text, "[Heyzap] show interstitial"));
		Assert.Equal(1, Count(text, "[AdController] init YOUR_LEADBOLT_SECTION_ID"));
		// the Leadbolt plug-in reports a failed module to the ads object
		string failed = Capture(() => GameObject.Find("ads").SendMessage("onModuleFailedEvent"));
		Assert.Equal(2, Count(failed, "[AdController] init YOUR_LEADBOLT_SECTION_ID"));
	}
}
