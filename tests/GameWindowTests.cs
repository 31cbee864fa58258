/*
 * Checks level 1's pause, upgrade and game-over windows, the grenade, the reload key, ambience and
 * crosshair with the same iterator scripts as the gameplay tests, sharing this partial class's
 * helpers, Fire and NextWeapon. Screen() is the screen-dump counterpart of Objects(), cut at the
 * last "fire-btn". Between yields the scripts read Time.timeScale, AudioListener.pause and
 * Application.loadedLevel or change the scene directly, moving the player or sending a grenade a
 * message, and after Run they assert on what the whole run printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Level 1: pause, upgrades and game over windows, grenade, reload flags, ambience and
/// crosshair.</summary>
public partial class GameTests
{
	/// <summary>
	/// Taps on the pause button and on the pause window's four buttons, top to bottom.
	/// </summary>
	const string Pause = "tap 1203 389", Resume = "tap 640 288", Upgrades = "tap 640 374", Menu = "tap 640 460", Restart = "tap 640 547";
	/// <summary>
	/// Yes and No answer the confirm dialogs; PauseWindow is the draw line that proves the pause
	/// window is open.
	/// </summary>
	const string Yes = "tap 460 470", No = "tap 790 470", PauseWindow = "DrawTexture 256,72 768x576 pauseDialog";

	/// <summary>What the last `screen` printed.</summary>
	string Screen () { string text = output.ToString(); return text.Substring(text.LastIndexOf("fire-btn")); }

	[Fact]
	public void PauseWindowResumesBuysAsksBeforeTheMenuAndRestarts ()
	{
		// 600 buys the AK47 and leaves 100, the same price the menu upgrades test shows.
		Common.score = 600;
		IEnumerable<string> Script ()
		{
			yield return "wait 0.5";
			yield return Pause;
			yield return "screen";
			Assert.Contains(PauseWindow, Screen());
			// Pausing stops time; Resume and a second Escape each put it back to 1.
			Assert.Equal(0, Time.timeScale);
			yield return Resume;
			Assert.Equal(1, Time.timeScale);
			yield return "key Escape";
			yield return "screen";
			Assert.Contains(PauseWindow, Screen());
			yield return "key Escape";
			Assert.Equal(1, Time.timeScale);
			yield return Pause;
			yield return Upgrades;
			// Buys the AK47 from the pause upgrades: its lock disappears while the lock at 601,268
			// stays.
			yield return "tap 224 580";
			yield return "screen";
			Assert.DoesNotContain("DrawTexture 179,524 102x102 lock-on", Screen());
			Assert.Contains("DrawTexture 601,268 102x102 lock-on", Screen());
			yield return "tap 646 578";
			yield return "screen";
			Assert.Contains(PauseWindow, Screen());
			yield return Menu;
			yield return "screen";
			Assert.Contains("Box 128,143 1024x432 alertDialog", Screen());
			yield return No;
			yield return "screen";
			Assert.Contains(PauseWindow, Screen());
			// One interstitial so far; the Restart below reloads the level, adding a second one
			// and a second Working line, while the score spent on the AK47 stays spent.
			Assert.Equal(1, Regex.Matches(output.ToString(), "Chartboost\\] showInterstitial").Count);
			yield return Restart;
			yield return Pause;
		}
		string text = Run(1, Script());
		Assert.Equal(100, Common.score);
		Assert.Equal(2, Regex.Matches(text, "Working\n").Count);
		Assert.Equal(2, Regex.Matches(text, "Chartboost\\] showInterstitial").Count);
	}

	[Fact]
	public void PauseMenuYesHidesTheBannerAndLoadsTheMenu ()
	{
		// Starts at the menu and taps Play, so Yes has a menu to return to; after the banner is
		// hidden the Play button is drawn again and audio is unpaused.
		string text = Run(0, "wait 0.2\ntap 192 159\nwait 0.5\n" + Pause + "\n" + Menu + "\n" + Yes + "\nwait 0.2\nscreen");
		Assert.Contains("[Banner] hidden", text);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("Button 64,108 256x102 btnPlay", Since(text, "[Banner] hidden"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void PlayShowsTheLoadingScreenThenTheGame ()
	{
		string text = Run(0, "wait 0.2\ntap 192 159\nscreen\nwait 0.1\nobjects");
		// The loading screen is drawn right after Play, and 0.1 s later the player exists.
		Assert.Contains("DrawTexture 0,0 1280x720 LoadingBg\nLabel 448,296 384x128 \"Loading...\"", text);
		Assert.Contains("Player [Player]", text);
	}

	[Fact]
	public void GameOverWindowShowsOneAdAndItsButtonsLoadTheLevels ()
	{
		// 75 s is past the point where the fences broke in the fence test, so the game-over window
		// is up.
		const string over = "wait 75\nscreen\nwait 1\n";
		// 793,475 lies inside btnRestart (678 to 908 across, 446 to 503 down); the later 473,475
		// lies inside btnMenu (358 to 588 across).
		string text = Run(1, over + "tap 793 475\nwait 0.2\nscreen");
		Assert.Equal(1, Regex.Matches(text, "Heyzap\\] show interstitial").Count);
		Assert.Contains("DrawTexture 192,180 896x360 gameOverDialog\nButton 358,446 230x57 btnMenu\nButton 678,446 230x57 btnRestart", text);
		// Restarting clears the game-over flag and starts the level again, so Working appears
		// twice; the menu button leaves time and audio running.
		Assert.False(Common.gameOver);
		Assert.Equal(2, Regex.Matches(text, "Working\n").Count);
		Assert.Contains("Button 64,108 256x102 btnPlay", Run(1, over + "tap 473 475\nwait 0.2\nscreen"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void GrenadeIsThrownExplodesOnTheZombiesNearItAndPushesRigidbodies ()
	{
		Buy("GRENADE");
		GameObject near = null, far = null;
		IEnumerable<string> Script ()
		{
			yield return "wait 25";
			yield return NextWeapon;
			yield return "look 0 1 11";
			yield return Fire;
			yield return "wait 0.6";
			yield return "objects";
			// The thrown grenade exists 0.6 s after the tap, has not exploded 2.8 s later and has
			// 0.3 s after that.
			Assert.Contains("throwableGrenade(Clone)", Objects());
			yield return "wait 2.8";
			yield return "objects";
			Assert.DoesNotContain("explosion(Clone)", Objects());
			yield return "wait 0.3";
			yield return "objects";
			Assert.Contains("explosion(Clone)", Objects());
			Assert.DoesNotContain("grenadeSound(Clone)", Objects());
			// Two zombies with z from 10 up to 12, around the look point, are at zero health or
			// below while four others keep 100.
			Assert.Equal(2, Regex.Matches(Objects(), @"\[Enemy\] \([-\d.]+, 0, 1[01][.\d]*\)\n(?:  .*\n)*?  \w+ health=(0|-)").Count);
			Assert.Equal(4, Regex.Matches(Objects(), @"health=100").Count);
			yield return "wait 0.6";
			yield return "objects";
			// The sound object appears only 0.6 s after the explosion.
			Assert.Contains("grenadeSound(Clone)", Objects());
			yield return "wait 4.6";
			yield return "objects";
			Assert.DoesNotContain("explosion(Clone)", Objects());
			// 4.6 s later the explosion is gone and no dead zombie remains.
			Assert.Equal(0, Regex.Matches(Objects(), @"health=(0|-)").Count);
			yield return Fire;
			yield return "wait 0.6";
			// The crates appear after the second throw and the blast is triggered by message: the
			// crate at z 30 gets pushed forward, the one at z 50 stays still.
			near = Crate(new Vector3(0, 0, 30));
			far = Crate(new Vector3(0, 0, 50));
			GameObject.Find("throwableGrenade(Clone)").SendMessage("grenadeDamage");
		}
		Run(1, Script());
		Assert.True(near.rigidbody.velocity.z > 0);
		Assert.Equal(0, far.rigidbody.velocity.magnitude);
	}

	static GameObject Crate (Vector3 position)
	{
		GameObject crate = new GameObject("crate");
		crate.transform.position = position;
		crate.AddComponent<BoxCollider>();
		// Without gravity a crate keeps zero velocity unless something pushes it.
		crate.AddComponent<Rigidbody>().useGravity = false;
		return crate;
	}

	[Fact]
	public void HoldingRSetsTheCurrentWeaponsReloadFlag ()
	{
		Buy("AK47");
		// R is held 0.3 s each time; blocks[1] is the first dump, showing the Beretta's BReload
		// flag, cleared 1 s later, then RELOAD on the AK47 after switching.
		string text = Run(1, "wait 0.5\nkey R 0.3\nobjects\nwait 1\nobjects\n" + NextWeapon + "\nkey R 0.3\nobjects");
		string[] blocks = text.Split("Player [Player]");
		Assert.Contains("parameters=\"BReload\"\n  Beretta", blocks[1]);
		Assert.Contains("parameters=\"\"\n  Beretta", blocks[2]);
		Assert.Contains("parameters=\"RELOAD\"\n  Ak47", blocks[3]);
	}

	[Fact]
	public void AmbienceLoopsWhileThePlayerIsInTheZone ()
	{
		IEnumerable<string> Script ()
		{
			yield return "wait 0.2";
			yield return "objects";
			Assert.Contains("ambience [Untagged] (0, 0, 0)\n  AudioSource volume=1 loop=True playOnAwake=False isPlaying=True", Objects());
			// Moving the player to z -20 takes it out of the ambience zone; the loop and playing
			// flags then read False.
			GameObject.Find("Player").transform.position = new Vector3(0, 0, -20);
			yield return "wait 0.2";
			yield return "objects";
		}
		string text = Run(1, Script());
		Assert.Contains("ambience [Untagged] (0, 0, 0)\n  AudioSource volume=1 loop=False playOnAwake=False isPlaying=False", Objects());
		Assert.Contains("Working\n", text);
		Assert.Contains("also Working\n", text);
	}

	[Fact]
	public void CrosshairIsSizedAndCentredFromTheScreen ()
	{
		// 53x57 at 613,331 centres on the 1280x720 screen: 613 + 26.5 = 639.5 and 331 + 28.5 =
		// 359.5.
		Assert.Contains("GUITexture 613,331 53x57 crosshair", Run(1, "wait 0.1\nscreen"));
	}
}
