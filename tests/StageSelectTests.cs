/*
 * Drives the stage-select scene through the Game and Host test harness and checks what it shows
 * and how it reacts. Nearly every test first calls Open, which starts the scene and passes a clear
 * level through Game.Choose. It then advances time with Game.Run and reads objects back by name
 * through All or Game.Find. One test instead launches the game assembly as its own process and
 * talks to it over standard input and output.
 */
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageSelectTests
{
	/// <summary>
	/// Tests that use this change PlayerPrefs or GameData.instance.user only after it returns and
	/// before any time is run, so the scene already exists when that state is set.
	/// </summary>
	static void Open (int clearLevel)
	{
		Game.Start ("stageselect");
		Game.Choose (0, clearLevel);
	}

	/// <summary>
	/// Returns every live object with exactly this name, in Host.Objects order; the tests index
	/// into the array, so that order decides which row [0] or [2] is.
	/// </summary>
	static GameObject[] All (string name)
	{
		return Host.Objects.Where (o => o.name == name).ToArray ();
	}

	[Fact]
	public void StageSelectShowsUnlockedStagesStampsAndBannerScrollsAndGoes ()
	{
		Open (2);
		// Set after Open but before the first wait; the first stamp is then expected to show the
		// texture named score4 while the second stays hidden.
		PlayerPrefs.SetInt ("Saves.Score.1.score", 4);
		Game.Run ("wait 0.1");
		// A clear level of 2 gives three stage labels, the clear-level-plus-one rule tested below.
		Assert.Equal (3, All ("lblStage").Length);
		Assert.Equal ("                              <i><color=red>15</color>sec</i>", All ("lblStage") [2].guiText.text);
		Assert.True (All ("txHanko") [0].guiTexture.enabled);
		Assert.Equal ("score4", All ("txHanko") [0].guiTexture.texture.name);
		Assert.False (All ("txHanko") [1].guiTexture.enabled);
		Assert.True (NendAdBanner.instance.IsShown);
		Assert.Equal (96, GUI.skin.button.fontSize);

		// A 384-pixel upward drag is expected to move the selector to about y 1, a full-height
		// drag to 3.5, and a tap at the right-hand edge near y 1620 back to about 0.
		Game.Run ("drag 500 500 500 884");
		Assert.InRange (Game.Find ("StageSelector").transform.position.y, 0.99f, 1.01f);
		Game.Run ("drag 500 0 500 1920");
		Assert.Equal (3.5f, Game.Find ("StageSelector").transform.position.y);
		Game.Run ("drag 1065 1620 1065 1620");
		Assert.InRange (Game.Find ("StageSelector").transform.position.y, 0f, 0.1f);

		Game.Run ("click btnStage 2");
		Assert.Equal ("main", Game.Scene);
		Assert.Equal (2, GameData.instance.nextStage);
		// Each Escape follows a short wait; two of them lead from main back to the title.
		Game.Run ("wait 0.1", "key Escape");
		Game.Run ("wait 0.1", "key Escape");
		Assert.Equal ("title", Game.Scene);
	}

	/// <summary>
	/// Clear level 0 gives one button, 19 gives 20, and 20 still gives 20, so the count stops at
	/// twenty.
	/// </summary>
	[Theory]
	[InlineData (0, 1)]
	[InlineData (19, 20)]
	[InlineData (20, 20)]
	public void StagesUpToClearLevelPlusOneAreUnlocked (int clearLevel, int buttons)
	{
		Open (clearLevel);
		Game.Run ("wait 0.1");
		Assert.Equal (buttons, All ("btnStage").Length);
	}

	[Theory]
	[InlineData (0, "<color=black>There is no person \nwho realized rather than you.</color>")]
	[InlineData (2, "<color=black>There are <color=red>2</color> persons \nwho realize rather than you. </color>")]
	public void FooterRanksThePlayerByOthersWhoClearedTheNextLevel (int above, string footer)
	{
		Open (1);
		// One other player sits at level 1 and the 'above' players at levels 2, 3 and on; only the
		// latter are expected in the footer count.
		Game.OtherPlayer ("level1", 1);
		for (int i = 0; i < above; i++) {
			Game.OtherPlayer ("above" + i, 2 + i);
		}
		// The 1.2 second wait gives the rank lookup time to finish before the footer is read.
		Game.Run ("wait 1.2");
		Assert.Equal (footer, Game.Find ("lblFooter").guiText.text);
	}

	[Theory]
	[InlineData (23, "7")]
	[InlineData (25, "1")]
	public void RankIsCachedForADay (int hoursAgo, string above)
	{
		Open (1);
		Game.OtherPlayer ("above", 2);
		// A cached count of 7 is planted with its load time; at 23 hours the footer keeps 7, at 25
		// hours it reloads and shows the single player above.
		GameData.instance.user.RankAbove = 7;
		GameData.instance.user.RankLoadedTime = DateTime.Now.AddHours (-hoursAgo);
		Game.Run ("wait 1.2");
		Assert.Contains ("<color=red>" + above + "</color>", Game.Find ("lblFooter").guiText.text);
	}

	[Fact]
	public void RankStaysUnknownWhenTheCloudFails ()
	{
		// A new process that opens stage select first has no cloud session, as when offline.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + typeof(Player).Assembly.Location + "\" stageselect");
		// All three streams are redirected; stderr is drained asynchronously so the child cannot
		// stall on a full pipe while stdout is read to its end.
		start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
		using (Process game = Process.Start (start)) {
			game.BeginErrorReadLine ();
			// The script waits, dumps the scene with show and quits, so ReadToEnd returns once the
			// child exits; no lblFooter in the dump means no rank was displayed.
			game.StandardInput.WriteLine ("wait 1.2\nshow\nquit");
			string output = game.StandardOutput.ReadToEnd ();
			game.WaitForExit ();
			Assert.Contains ("scene: stageselect", output);
			Assert.DoesNotContain ("lblFooter", output);
		}
	}

	[Theory]
	[InlineData (0, false)]
	[InlineData (2, false)]
	[InlineData (3, true)]
	public void InterstitialIsAskedForAfterEveryThirdPlay (int plays, bool ad)
	{
		Open (1);
		// Set after Open so the scene sees it; 0 and 2 plays expect no interstitial request, 3
		// expects one.
		GameData.instance.user.playCntThisSession = plays;
		Game.Run ("wait 0.1");
		Assert.Equal (ad, Game.Lines.Contains ("ad: interstitial YOUR_INTERSTITIAL_SPOT_ID"));
	}
}
