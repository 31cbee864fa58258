/*
 * Drives the game through the host with text commands (taps at screen pixels, key presses, waits,
 * and screen and objects dumps) and checks the printed output with regular expressions. Objects
 * cuts the output from the last objects dump, found by its "drifter [" entry, so each check sees
 * only the latest dump; Created pulls the x positions of cloned zombies from that slice. The test
 * scripts are iterators that assert between yields, so each of those checks runs when Run pulls
 * the next command, after the commands yielded before it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Level 2: the example for the components that levels 0 and 1 don't use.</summary>
public class ExampleTests : HostTest
{
	const string NewGame = "tap 670 198";

	/// <summary>
	/// If no dump holding "drifter [" has been printed yet, LastIndexOf gives -1 and Substring
	/// throws.
	/// </summary>
	string Objects () { string text = output.ToString(); return text.Substring(text.LastIndexOf("drifter [")); }

	/// <summary>The x of each zombie that the creator made (ZombiesRandom's stand at x = ±15).</summary>
	float[] Created ()
	{
		// A dump entry "zombieA(Clone) [Untagged] (0.53, 0, ..." gives 0.53 and is kept, while one
		// at (15, 0, ...) is dropped as a spawn-point zombie.
		return Regex.Matches(Objects(), @"zombie[AB]\(Clone\) \[Untagged\] \(([-\d.]+),").Select(m => float.Parse(m.Groups[1].Value)).Where(x => x > -6 && x < 6).ToArray();
	}

	[Fact]
	public void MainMenuScalesItsLayoutFreezesTimeAndItsButtonsWork ()
	{
		Common.paused = false;
		Common.wave = 3;
		IEnumerable<string> Script ()
		{
			yield return "wait 0.2";
			yield return "screen";
			Assert.Equal(0, Time.timeScale);
			// The point 670,486 lands in the moreapps box, 586,456 175x59, of the layout checked
			// below; NewGame's 670,198 lands in the play box at 586,168 175x60.
			yield return "tap 670 486";
			yield return NewGame;
			yield return "objects";
		}
		string text = Run(2, Script());
		Assert.Contains("Box 452,90 437x504\nButton 586,168 175x60 play-btn-on\nButton 586,456 175x59 moreapps-btn-on\nButton 586,360 175x60 upgrades-btn-on\nButton 586,264 175x60 options-btn-on", text);
		Assert.Contains("button 1 clicked", text);
		Assert.Equal(0, Common.wave);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("mainMenu [", Objects());
		Common.paused = true;
		Assert.Contains("continue-btn-on", Run(2, "wait 0.1\nscreen\n" + NewGame));
		Assert.False(Common.paused);
		Assert.Equal(1, Time.timeScale);
		// The point 670,390 lands in the upgrades box (y 360 to 420), and the later 670,294 lands
		// in the options box (y 264 to 324).
		text = Run(2, "wait 0.1\ntap 670 390\nobjects");
		Assert.Contains("upgrades [", text);
		Assert.DoesNotContain("mainMenu [", Objects());
		Assert.Contains("options [", Run(2, "wait 0.1\ntap 670 294\nobjects"));
		Assert.DoesNotContain("drifter [", Run(2, "wait 0.1\nkey Escape\nobjects"));
	}

	[Fact]
	public void ZombieCreatorMakesOneEveryFifthOfASecondAfterASecondAndNineOnSpace ()
	{
		IEnumerable<string> Script ()
		{
			yield return NewGame;
			yield return "wait 0.95";
			yield return "objects";
			// With the first zombie at 1 s after the new game and then one every 0.2 s, 0.95 s
			// gives none, 1.05 s gives one, and 2.35 s gives seven (1.0, 1.2, …, 2.2).
			Assert.Empty(Created());
			yield return "wait 0.1";
			yield return "objects";
			Assert.Single(Created());
			yield return "wait 1.3";
			yield return "objects";
			Assert.Equal(7, Created().Length);
			yield return "key Space";
			yield return "objects";
		}
		Run(2, Script());
		// Zombies made by Space are told apart by a z above 20.2; all of them must share one
		// prefab name.
		string[] names = Regex.Matches(Objects(), @"(zombie[AB])\(Clone\) \[Untagged\] \(([-\d.]+), 0, ([\d.]+)\)").Where(m => float.Parse(m.Groups[3].Value) > 20.2f).Select(m => m.Groups[1].Value).ToArray();
		Assert.InRange(names.Length, 8, 9);
		Assert.Single(names.Distinct());
	}

	[Fact]
	public void ZombieBasicBehaviorWalksAttacksTheBarrierAndFallsOnTheThirdExplosion ()
	{
		string zombie = null;
		// Gives "state/HP" for the tracked zombie, such as 2/3: the first match reads zombieState,
		// and the second reads HP from the line after the position.
		string State () { return Regex.Match(Objects(), Regex.Escape(zombie) + @"[-\d.]+\)\n  ZombieBasicBehavior zombieState=(\d+) .* HP=(\d)").Groups[1].Value + "/" + Regex.Match(Objects(), Regex.Escape(zombie) + @"[-\d.]+\)\n  .* HP=(\d)").Groups[1].Value; }
		IEnumerable<string> Script ()
		{
			yield return NewGame;
			yield return "wait 2.9";
			yield return "objects";
			// Picks a creator zombie whose x lies between 0 and 1; the matched text, up to the ",
			// 0, " before z, becomes the prefix that State and the later checks search for.
			zombie = Regex.Match(Objects(), @"zombie[AB]\(Clone\) \[Untagged\] \((0\.[\d]+), 0, ").Value;
			Assert.Equal("2/3", State());
			Assert.Matches(Regex.Escape(zombie) + @"1[0-9.]+\)\n(?:  .*\n)*?model\w\(Clone\) \[Untagged\] \(.*\)\n  Animation playing=""walk""", Objects());
			yield return "wait 0.2";
			yield return "objects";
			Assert.Matches("^[89]/2$", State());
			Assert.Contains("blood(Clone)", Objects());
			yield return "wait 1";
			yield return "objects";
			Assert.Matches("^[89]/1$", State());
			yield return "wait 1";
			yield return "objects";
			Assert.Equal("7/1", State());
			yield return "wait 1.4";
			yield return "objects";
		}
		string text = Run(2, Script());
		Assert.DoesNotContain(zombie, Objects());
		Assert.Contains("Barrier found", text);
		Assert.Matches(@"\(15, 0, 1[01][.\d]*\)\n  ZombieBasicBehavior zombieState=1[01] ", Objects());
	}

	[Fact]
	public void ZombiesRandomSpawnsOneAtASpawnPointWithARandomTexture ()
	{
		Run(2, "wait 0.1\nobjects");
		Assert.Single(Regex.Matches(Objects(), @"zombie[AB]\(Clone\) \[Untagged\] \((-15|15), 0, "));
		Assert.Matches(@"model[ABC]\(Clone\) \[Untagged\] \((-15|15), 0, .*\)\n  Animation.*\n  Renderer texture=""zombie-skin-[123]""", Objects());
	}

	[Fact]
	public void DoorLookAtDriftAndTheGameOverLabelMove ()
	{
		Transform drifter = null;
		IEnumerable<string> Script ()
		{
			yield return "wait 0.1";
			yield return "screen";
			yield return NewGame;
			drifter = GameObject.Find("drifter").transform;
			yield return "key A";
			yield return "objects";
			Assert.Contains("door [Untagged] (5, 0, 0)\n  Animation playing=\"doorAnimation\"", Objects());
			yield return "key S";
			yield return "objects";
			Assert.Contains("playing=\"doorOpen\"", Objects());
			yield return "wait 0.45";
			Assert.InRange(drifter.position.x, 0.004f, 0.01f);
			Assert.InRange(drifter.position.z, 5.004f, 5.007f);
			yield return "wait 0.55";
			Assert.InRange(drifter.position.x, 0, 0.001f);
			drifter.position = new Vector3(0, 4, 5);
			yield return "wait 2";
			yield return "screen";
		}
		string text = Run(2, Script());
		Vector3 toTarget = (drifter.position - Camera.main.transform.position).normalized;
		// A dot product above 0.9999 allows about 0.8 degrees between the camera's forward and the
		// line to the moved drifter.
		Assert.True(Vector3.Dot(Camera.main.transform.forward, toTarget) > 0.9999f);
		Match[] label = Regex.Matches(text, @"Label (\d+),(\d+) 200x50 ""Game Over""").ToArray();
		// The first label comes from the early screen dump, before the move; the second, from the
		// last dump, must lie inside the given ranges.
		Assert.Equal("0,615", label[0].Groups[1].Value + "," + label[0].Groups[2].Value);
		Assert.InRange(int.Parse(label[1].Groups[1].Value), 100, 539);
		Assert.InRange(int.Parse(label[1].Groups[2].Value), 336, 600);
	}
}
