/*
 * xUnit tests that drive the main play scene and the screens around it through Game, then check
 * the labels, sprites, sounds, saved preferences, cloud counts and scene that result. Play gives a
 * test a fresh start in the main scene with the chosen stage and clear level, and then runs its
 * commands in order. Assertions find objects by name with Game.Find, or read GameData.instance and
 * Main.instance directly. A test that needs saved data or the cloud to outlast a start calls
 * Game.Restart after Game.Start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainTests
{
	static void Play (int stage, int clearLevel, params string[] commands)
	{
		Game.Start ("main");
		Game.Choose (stage, clearLevel);
		// Game.Start turns sound effects off, so they are turned back on after it for the tests
		// that look for "sound:" lines.
		AudioController.SePlay = true;
		Game.Run (commands);
	}

	[Fact]
	public void PlayingAStageTimesTheTwoTapsAndShowsTheResult ()
	{
		Play (1, 0, "wait 0.1");
		GUIText explain = Game.Find ("lblExplain").guiText;
		Assert.False (explain.enabled);
		Assert.False (Game.Find ("btnTwitter").guiTexture.enabled);
		Game.Run ("tap");
		Assert.Equal (1, Main.instance.phase);
		Assert.Contains ("sound: start", Game.Lines);
		Assert.True (explain.enabled);
		Assert.Equal ("Touch the screen and realize \nwhen <color=red>5</color> second has just passed.", explain.text);
		// The wait of 4.36 reads as 4.40 seconds, and 4.40 − 5 gives the −0.60 error in the result
		// label.
		Game.Run ("wait 4.36", "tap");
		Assert.Equal (2, Main.instance.phase);
		Assert.Equal ("", explain.text);
		Assert.Equal ("<i><size=192>4.40<size=57> Sec</size></size></i>\n <i>-0.60<size=38> Sec</size></i> ", Game.Find ("lblResult").guiText.text);
		Assert.Equal ("score1", Game.Find ("txHanko").guiTexture.texture.name);
		Assert.True (Game.Find ("btnTwitter").guiTexture.enabled);
		Assert.True (Game.Find ("btnLine").guiTexture.enabled);
		Game.Run ("key Escape");
		Assert.Equal ("stageselect", Game.Scene);
	}

	[Theory]
	[InlineData (1, "4.96", "ok1x", "okx", 5)]
	[InlineData (1, "4.46", "ok1", "ok", 2)]
	[InlineData (5, "24.96", "ok2x", "okx", 5)]
	[InlineData (20, "99.96", "ok5x", "okx", 5)]
	[InlineData (1, "6.46", "ng1", "hit1", 0)]
	[InlineData (1, "0.96", "ng2", "hit2", 0)]
	public void MonkMarksAndSoundFollowTheScoreAndLayer (int stage, string wait, string sprite, string sound, int score)
	{
		// As in the first test, where a wait of 4.36 reads 4.40, each wait is expected to read
		// 0.04 longer. On stage 1, 4.96 gives 5.00, an error of 0 and a score of 5, while 4.46
		// gives 4.50, an error of 0.5 and a score of 2.
		Play (stage, 20, "tap", "wait " + wait, "tap");
		Assert.Equal (score, GameData.instance.scoreNow ());
		Assert.Equal (sprite, Game.Find ("bozu").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Contains ("sound: " + sound, Game.Lines);
		Assert.Equal (score > 0, Game.Find ("success").renderer.enabled);
		Assert.Equal (score > 0, !Game.Find ("katu").renderer.enabled);
		Assert.Equal (score >= 4 ? "success2" : "success1", Game.Find ("success").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Null (Game.Find ("osyo"));
	}

	[Theory]
	[InlineData (0f, 5)]
	[InlineData (0.05f, 4)]
	[InlineData (0.06f, 3)]
	[InlineData (0.2f, 3)]
	[InlineData (0.5f, 2)]
	[InlineData (1f, 1)]
	[InlineData (1.01f, 0)]
	public void ScoreCountsTheBordersTheErrorIsAtOrUnderAndAnyScoreClears (float diff, int score)
	{
		// Started at title rather than main, so a Main is made by hand and its error set directly.
		// The cases sit on and just past each border: 0.05 still scores 4 while 0.06 scores 3, and
		// 1 scores 1 while 1.01 scores 0.
		Game.Start ("title");
		Main.instance = new GameObject ("Main").AddComponent<Main> ();
		Main.instance.diffTime = diff;
		Assert.Equal (score, GameData.instance.scoreNow ());
		Assert.Equal (score > 0, GameData.instance.clearedNow ());
	}

	[Fact]
	public void FinishingAClearRaisesTheLevelSendsItToTheCloudAndKeepsTheScore ()
	{
		Play (1, 0, "tap", "wait 4.96", "tap", "click btnEnd", "wait 0.1");
		UserData user = GameData.instance.user;
		Assert.Equal (1, user.clearLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("Saves.0.ClearLevel"));
		Assert.Equal (1, Game.CloudLevels () ["1"]);
		Assert.Equal (5, user.GetScore (1));
		Assert.Equal (1, user.playCnt);
		Assert.Equal ("stageselect", Game.Scene);
	}

	[Fact]
	public void FinishingAMissKeepsTheLevelAndTheTwentiethPlayGoesToReview ()
	{
		Play (1, 0, "tap", "wait 2", "tap");
		// Set after Play because Game.Start clears every saved preference; with 19 earlier plays,
		// this finish is the twentieth.
		PlayerPrefs.SetInt ("PlayNum", 19);
		Game.Run ("click btnEnd", "wait 0.1");
		Assert.Equal (0, GameData.instance.user.clearLevel);
		Assert.Equal (0, GameData.instance.user.GetScore (1));
		Assert.Empty (Game.CloudLevels ());
		Assert.Equal ("review", Game.Scene);
	}

	[Theory]
	[InlineData ("btnTwitter", "url: https://twitter.com/intent/tweet?text=")]
	[InlineData ("btnLine", "url: http://line.me/R/msg/text/?")]
	public void ShareButtonsPostTheResult (string button, string url)
	{
		Play (1, 0, "tap", "wait 4.96", "tap", "click " + button);
		Assert.Contains (url + Uri.EscapeDataString ("5秒の悟りに挑戦し、悟りを開きました！ 誤差:0 「悟れ！」 http://www.game.example/zenandsatori"), Game.Lines);
		Assert.Equal ("main", Game.Scene);
	}

	[Theory]
	[InlineData ("btnYes", null, "url: https://play.google.com/store/apps/details?id=com.Zenrotro.ZenAndSatori&hl=ja")]
	[InlineData ("btnYes", "Amazon", "url: http://www.amazon.com/gp/mas/dl/android?p=com.Zenrotro.ZenAndSatori")]
	[InlineData ("btnNo", null, null)]
	public void ReviewRatesInTheStoreOrLaterThenGoesToStageSelect (string button, string maker, string url)
	{
		Game.Start ("review");
		// Set after Game.Start, which resets this value to null.
		Host.SetAndroidStatic ("android.os.Build", "MANUFACTURER", maker);
		Game.Run ("click " + button);
		Assert.Equal (url == null ? new string[0] : new[] { url }, Game.Lines.Where (l => l.StartsWith ("url:")));
		Assert.Equal ("stageselect", Game.Scene);
	}

	[Fact]
	public void DataResetWipesSavedDataAndThePlayersCloudBucket ()
	{
		Game.Start ("title");
		GameData.instance.user.progressLevel (3);
		Game.OtherPlayer ("other", 1);
		Game.Restart ("kiiclouddatareset");
		Game.Run ("wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Saves.0.ClearLevel"));
		// Only the other player's single level-1 object is left.
		Assert.Equal ("1", Assert.Single (Game.CloudLevels ()).Key);
	}
}
