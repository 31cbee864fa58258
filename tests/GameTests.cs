/*
 * Drives level 1 through the host's text commands and checks what the `screen` and `objects` dumps
 * print. Scripts are iterators: the host pulls each command only when it reads its next line, so
 * code between two yields sees everything printed so far and can assert on it or build the next
 * command from it. Small regex helpers pull one enemy's position, health, animation or animator
 * parameters out of the latest `objects` block, keyed by its printed position, and Kill chains
 * them into aim-and-shoot rounds. Buy writes PlayerPrefs.txt before a Run so the level starts
 * owning those weapons, and tests set Common fields directly to fix the starting score or state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Level 1: zombies, fences, shooting, weapons and waves.</summary>
public partial class GameTests : HostTest
{
	protected const string Fire = "tap 1190 618", NextWeapon = "tap 1190 161";
	/// <summary>
	/// Counts every shot made through Shoot in this test's instance, so the pause follows the
	/// running total rather than each call: Kill(4) fires 40 shots and waits after the 12th, 24th
	/// and 36th.
	/// </summary>
	int shots;

	/// <summary>The last `objects` block.</summary>
	protected string Objects () { string text = output.ToString(); return text.Substring(text.LastIndexOf("Player [Player]")); }

	/// <summary>Where a zombie of that logic stands at a fence, unhurt, in the last `objects` block.</summary>
	protected string Zombie (string logic = @"\w+")
	{
		// The capture is the enemy header's "x, y, z" text; the lazy run of two-space lines stays
		// inside that enemy's component list until its logic line shows full health and
		// Approach=False, which picks a zombie standing at a fence that nothing has hit.
		Match m = Regex.Match(Objects(), @"\[Enemy\] \(([-\d.]+, [-\d.]+, [-\d.]+)\)\n(?:  .*\n)*?  " + logic + @" health=100 [^\n]*Approach=False");
		return m.Groups[1].Value;
	}

	/// <summary>
	/// Keeps the zombie's x and z and aims at height 1, so "3.5, 0, 12" becomes "look 3.5 1 12".
	/// </summary>
	protected static string Look (string position) { string[] p = position.Split(", "); return "look " + p[0] + " 1 " + p[2]; }

	protected static string Health (string text, string position)
	{
		// Escaping makes the position's parentheses and dots literal; the optional minus allows
		// health printed below zero, as the grenade test expects.
		return Regex.Match(text, Regex.Escape("(" + position + ")") + @"\n(?:  .*\n)*?  \w+ health=(-?\d+)").Groups[1].Value;
	}

	/// <summary>Beretta shots, waiting out the lock after each twelfth.</summary>
	protected IEnumerable<string> Shoot (int count)
	{
		for (int i = 0; i < count; i++)
		{
			yield return Fire;
			// The Beretta test shows a shot 1.1 s after the lock begins is refused and one 0.2 s
			// after that is taken, so this wait just clears the lock.
			if (++shots % 12 == 0) yield return "wait 1.3";
		}
	}

	protected IEnumerable<string> Kill (int zombies)
	{
		for (int i = 0; i < zombies; i++)
		{
			// Refreshes the dump so that Zombie() below, evaluated only after the host has handled
			// this line, sees current positions and passes over enemies already hit.
			yield return "objects";
			yield return Look(Zombie());
			// Ten Beretta hits of 10 each take a zombie from 100 to 0.
			foreach (string shot in Shoot(10)) yield return shot;
			// Gives the death time to finish before the next target is picked.
			yield return "wait 1";
		}
	}

	protected static void Buy (params string[] weapons)
	{
		// Each weapon becomes a line "int\tNAME\t1"; the file is overwritten, so a later Buy
		// replaces earlier purchases instead of adding to them.
		File.WriteAllLines("PlayerPrefs.txt", weapons.Select(w => "int\t" + w + "\t1"));
	}

	[Fact]
	public void StartResetsTheGameAndTheHudShowsFencesScoreAndAmmo ()
	{
		// A fence health of 3 and a set gameOver flag stand for a finished game; the HUD below
		// reading three fences at 50/50 and score "0000" shows level start resets them.
		Common.fenceMetalHealth = 3;
		Common.gameOver = true;
		Common.score = 0;
		string text = Run(1, "wait 0.2\nscreen");
		Assert.Equal(3, text.Split('\n').Count(l => l.EndsWith("192x108 \"50/50\"")));
		Assert.Contains("Label 1107,64 76x57 \"0000\"", text);
		Assert.Contains("Label 1203,64 76x57 \"12/12\"", text);
		Assert.Contains("Button 1152,345 102x86 pause", text);
		Assert.Contains("Button 1126,129 128x64 weapon-selection-beretta", text);
	}

	[Fact]
	public void ZombiesComeInTriosAndAWaveEndsAtItsMinimumOfKills ()
	{
		IEnumerable<string> Script ()
		{
			yield return "wait 0.5";
			yield return "objects";
			// Pulls x and z from each enemy header; the three Single checks require one zombie far
			// ahead (z > 90), one on the left (x < -80) and one on the right (x > 70).
			float[][] trio = Regex.Matches(Objects(), @"\[Enemy\] \(([-\d.]+), [-\d.]+, ([-\d.]+)\)").Select(m => new[] { float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value) }).ToArray();
			Assert.Equal(3, trio.Length);
			Assert.Single(trio, p => p[1] > 90);
			Assert.Single(trio, p => p[0] < -80);
			Assert.Single(trio, p => p[0] > 70);
			// With the first half-second this makes 25 s, the same wait FirstShot uses for zombies
			// to reach the fences.
			yield return "wait 24.5";
			// Four kills end the first wave; afterwards Common.wave is 1 and
			// Common.minEnemiesKilled is 5.
			foreach (string command in Kill(4)) yield return command;
			yield return "screen";
			yield return "objects";
			yield return "wait 1.6";
			yield return "screen";
			yield return "wait 5";
			yield return "objects";
		}
		string text = Run(1, Script());
		Assert.Equal(1, Common.wave);
		Assert.Equal(5, Common.minEnemiesKilled);
		string[] blocks = text.Split("Player [Player]");
		// The split gives one piece per `objects` dump, each carrying whatever was printed after
		// it: ending starts at the last Kill dump and so holds the screen taken right after the
		// fourth kill, cleared holds the dump and screen 1.6 s later, and the final piece is the
		// dump after another 5 s.
		string ending = blocks[blocks.Length - 3], cleared = blocks[blocks.Length - 2];
		Assert.Contains("Label 448,288 384x144 \"Wave 1\"", ending);
		Assert.Equal(3, ending.Split('\n').Count(l => l.EndsWith("\"50/50\"")));
		Assert.DoesNotContain("[Enemy]", cleared);
		Assert.DoesNotContain("Wave", cleared);
		// New enemies are back after the pause between waves.
		Assert.Contains("[Enemy]", blocks[blocks.Length - 1]);
	}

	static string[] Ammo (string text)
	{
		// One match per screen dump, in order, so the expected arrays below read as a timeline of
		// the ammo label.
		return Regex.Matches(text, @"Label 1203,64 76x57 ""(\d+/\d+)""").Select(m => m.Groups[1].Value).ToArray();
	}

	static string Animation (string text, string position)
	{
		// Reads only the line right after the header, so it relies on the Animation component
		// being listed first.
		return Regex.Match(text, Regex.Escape("(" + position + ")") + @"\n  Animation playing=""(\w*)""").Groups[1].Value;
	}

	/// <summary>
	/// Set inside FirstShot while the script runs, so assertions after Run can still name the enemy
	/// that was shot.
	/// </summary>
	string zombie;

	/// <summary>Waits for the zombies to stand at the fences, presses the weapon button, aims at one
	/// zombie and fires once.</summary>
	IEnumerable<string> FirstShot (int weaponChanges)
	{
		// 25 s lets the zombies reach the fences and stop, which Zombie() requires.
		yield return "wait 25";
		// Switching before aiming means the single shot is fired with the chosen weapon.
		for (int i = 0; i < weaponChanges; i++) yield return NextWeapon;
		yield return "objects";
		yield return Look(zombie = Zombie());
		yield return Fire;
		yield return "objects";
	}

	[Fact]
	public void BerettaHitsForTenAndAfterTwelveShotsRefillsAndLocks ()
	{
		IEnumerable<string> Script ()
		{
			foreach (string command in FirstShot(0)) yield return command;
			// One Beretta hit costs 10 health.
			Assert.Equal("90", Health(Objects(), zombie));
			Assert.Contains("bloodEffect(Clone)", Objects());
			// Shots 2 to 12 empty the clip; the screen that follows already shows the refilled
			// 12/12.
			for (int i = 0; i < 11; i++) yield return Fire;
			yield return "screen";
			// Fired during the lock and refused, as is the one after 1.1 s, so the second screen
			// still reads 12/12; only the shot 0.2 s later brings 11/12.
			yield return Fire;
			yield return "wait 1.1";
			yield return Fire;
			yield return "screen";
			yield return "wait 0.2";
			yield return Fire;
			yield return "screen";
			// A second finger held elsewhere while the fire tap begins.
			typeof(Input).GetField("current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new[] { new Touch { position = new Vector2(1190, 102), phase = TouchPhase.Began }, new Touch { phase = TouchPhase.Stationary } });
			yield return "wait 0.02";
			yield return "screen";
		}
		Assert.Equal(new[] { "12/12", "12/12", "11/12", "10/12" }, Ammo(Run(1, Script())));
	}

	[Fact]
	public void Ak47AndM4a1HitTheirDamageAndReloadWhenEmpty ()
	{
		Buy("AK47");
		IEnumerable<string> Script ()
		{
			foreach (string command in FirstShot(1)) yield return command;
			// The AK47 hits for 25; 29 more shots empty its 30 rounds.
			Assert.Equal("75", Health(Objects(), zombie));
			for (int i = 0; i < 29; i++) yield return Fire;
			yield return "screen";
			// After the empty clip the label still reads 0/30 1.5 s after this tap and 30/30 0.2 s
			// later.
			yield return Fire;
			yield return "wait 1.5";
			yield return "screen";
			yield return "wait 0.2";
			yield return "screen";
		}
		Assert.Equal(new[] { "0/30", "0/30", "30/30" }, Ammo(Run(1, Script())));
		// Overwrites the AK47 purchase, so FirstShot's single weapon switch now lands on the M4A1.
		Buy("M4A1");
		IEnumerable<string> M4a1 ()
		{
			foreach (string command in FirstShot(1)) yield return command;
			yield return "screen";
		}
		string text = Run(1, M4a1());
		// Objects() still reads this run's output because Run clears it only when the next run
		// starts; 80 health left means 20 per hit, and one shot leaves 39/40.
		Assert.Equal("80", Health(Objects(), zombie));
		Assert.Equal(new[] { "39/40" }, Ammo(text));
	}

	[Fact]
	public void ShotgunHitsForAHundredAndLocksAfterEachShot ()
	{
		Buy("SHOTGUN");
		IEnumerable<string> Script ()
		{
			foreach (string command in FirstShot(1)) yield return command;
			// One shotgun hit takes all 100 health.
			Assert.Equal("0", Health(Objects(), zombie));
			yield return "screen";
			// Fired at once and refused, so the ammo stays 6/7; after 0.8 s the next shot goes
			// through.
			yield return Fire;
			yield return "screen";
			yield return "wait 0.8";
			yield return Fire;
			yield return "screen";
		}
		Assert.Equal(new[] { "6/7", "6/7", "5/7" }, Ammo(Run(1, Script())));
	}

	[Fact]
	public void WeaponButtonGoesToTheNextBoughtWeaponAndBackToTheBeretta ()
	{
		Buy("AK47", "SHOTGUN");
		// The shot at 0.5 s uses the Beretta before any switch; each switch is followed by a
		// screen and a dump, so the three ammo labels and three blocks line up with AK47, shotgun
		// and back to Beretta.
		string text = Run(1, "wait 0.5\n" + Fire + "\nwait 0.3\n" + NextWeapon + "\nscreen\nobjects\n" + NextWeapon + "\nscreen\nobjects\n" + NextWeapon + "\nscreen\nobjects");
		Assert.Equal(new[] { "30/30", "7/7", "12/12" }, Ammo(text));
		// Skip(1) drops the text before the first dump, so block i belongs to the i-th switch.
		string[] blocks = text.Split("Player [Player]").Skip(1).ToArray();
		Assert.Contains("weapon-selection-ak47", text);
		Assert.Contains("Ak47 [Untagged]", blocks[0]);
		// The animator line directly before Arms carries the selected weapon's name; for the
		// Beretta it is empty.
		Assert.Contains("parameters=\"AK47\"\n  Arms", blocks[0]);
		Assert.Contains("shotgun [Untagged]", blocks[1]);
		Assert.Contains("parameters=\"SHOTGUN\"\n  Arms", blocks[1]);
		Assert.Contains("Beretta [Untagged]", blocks[2]);
		Assert.Contains("parameters=\"\"\n  Arms", blocks[2]);
		Assert.DoesNotContain("shotgun [Untagged]", blocks[2]);
	}

	[Fact]
	public void ZombieAiWalksToAFenceAttacksReactsToHitsDiesAndCounts ()
	{
		Common.score = 0;
		IEnumerable<string> Script ()
		{
			yield return "wait 25";
			yield return "objects";
			// Picks a zombie driven by ZombieAi, which is checked by its playing clip rather than
			// by animator parameters.
			yield return Look(zombie = Zombie("ZombieAi"));
			Assert.Equal("attack2", Animation(Objects(), zombie));
			yield return Fire;
			yield return "objects";
			// hit1 plays right after a hit, and 0.8 s later the zombie is back to attack2.
			Assert.Equal("hit1", Animation(Objects(), zombie));
			yield return "wait 0.8";
			yield return "objects";
			Assert.Equal("attack2", Animation(Objects(), zombie));
			// With the earlier Fire this makes ten hits; shots reaches only 9, so Shoot inserts no
			// pause.
			foreach (string shot in Shoot(9)) yield return shot;
			yield return "objects";
			// The zombie falls but is not counted yet; 0.6 s later it is gone, counted, and has
			// raised the score from 0 to 20.
			Assert.Equal("fallBack", Animation(Objects(), zombie));
			Assert.Equal(0, Common.noOfEnemiesKilled);
			yield return "wait 0.6";
			yield return "objects";
		}
		Run(1, Script());
		Assert.DoesNotContain("[Enemy] (" + zombie + ")", Objects());
		Assert.Equal(1, Common.noOfEnemiesKilled);
		Assert.Equal(20, Common.score);
	}

	static string Parameters (string text, string position)
	{
		// Captures the comma-separated list of animator parameters currently set.
		return Regex.Match(text, Regex.Escape("(" + position + ")") + @"\n(?:  .*\n)*?  Animator parameters=""([\w,]*)""").Groups[1].Value;
	}

	[Fact]
	public void EnemylogicAttacksAndDiesThroughItsAnimatorEvents ()
	{
		Common.score = 0;
		IEnumerable<string> Script ()
		{
			yield return "wait 25";
			yield return "objects";
			yield return Look(zombie = Zombie("Enemylogic"));
			// Enemylogic zombies show state through animator parameters; only isAttacking is set
			// while at the fence.
			Assert.Equal("isAttacking", Parameters(Objects(), zombie));
			foreach (string shot in Shoot(10)) yield return shot;
			yield return "objects";
			Assert.Equal("isAttacking,isZombieHit,isDead", Parameters(Objects(), zombie));
			Assert.Equal(0, Common.noOfEnemiesKilled);
			// The death sound object exists while the body falls; after 0.6 s it is gone and the
			// kill is counted, yet the body stays until 0.3 s later.
			Assert.Contains("zombieDeathSound", Objects());
			yield return "wait 0.6";
			yield return "objects";
			Assert.DoesNotContain("zombieDeathSound", Objects());
			Assert.Equal(1, Common.noOfEnemiesKilled);
			Assert.Contains("[Enemy] (" + zombie + ")", Objects());
			yield return "wait 0.3";
			yield return "objects";
		}
		Run(1, Script());
		Assert.DoesNotContain("[Enemy] (" + zombie + ")", Objects());
		Assert.Equal(1, Common.noOfEnemiesKilled);
		Assert.Equal(20, Common.score);
	}

	[Fact]
	public void FencesLoseOneAHitFlashBloodAndBreakIntoGameOver ()
	{
		IEnumerable<string> Script ()
		{
			// From 20 s in, twenty screens 0.1 s apart sample the first fence label while zombies
			// strike it.
			yield return "wait 20";
			for (int i = 0; i < 20; i++)
			{
				yield return "wait 0.1";
				yield return "screen";
			}
			yield return "wait 50";
			yield return "screen";
			yield return "objects";
		}
		string text = Run(1, Script());
		string[] health = Regex.Matches(text, @"Label 89,151 192x108 ""(\d+)/50""").Select(m => m.Groups[1].Value).Distinct().ToArray();
		// Distinct keeps each reading once, and they must run down by one, e.g. 50, 49, 48 equals
		// Range(48, 3) reversed, so each hit costs exactly one.
		Assert.Equal(Enumerable.Range(int.Parse(health.Last()), health.Length).Reverse().Select(h => h.ToString()), health);
		// Each screen dump contains "fire-btn", so splitting on it gives about one piece per
		// screen; the blood overlay must show in some of them but not all.
		int flashes = text.Split("fire-btn").Count(screen => screen.Contains("DrawTexture 25,36 192x108 blood"));
		Assert.InRange(flashes, 1, 19);
		Assert.True(Common.gameOver);
		Assert.Contains("DrawTexture 192,180 896x360 gameOverDialog", text);
		// 50 s later the fences have broken: the game-over flag and dialog are up and an animator
		// carries BREAK.
		Assert.Matches("parameters=\"BREAK\"", Objects());
	}
}
