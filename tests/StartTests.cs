/*
 * Checks the startup path through splash and title: stage masters and the saved clear level being
 * loaded, the cloud sign-in done off the main thread, tap and Delete handling on the splash, the
 * UID and cloud password kept between starts, and the score and play-count bookkeeping in
 * UserData. Tests read results from PlayerPrefs, GameData.instance and KiiUser.CurrentUser after
 * advancing the scene clock.
 */
using System.Threading;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashLoadsMastersAndLevelSignsInOnAThreadAndShowsTitleAfterThreeSeconds ()
	{
		Game.Start ("splash");
		PlayerPrefs.SetInt ("Saves.0.ClearLevel", 3);
		Game.Run ("wait 2.9");
		Assert.Equal ("splash", Game.Scene);
		Assert.Equal (20, GameData.instance.stages.Count);
		Assert.Equal (3, GameData.instance.user.clearLevel);
		// Polls up to 250 times at 20 ms, about five seconds, because the sign-in runs on another
		// thread that the scene clock does not wait for.
		for (int i = 0; i < 250 && KiiUser.CurrentUser == null; i++) {
			Thread.Sleep (20);
		}
		Assert.NotNull (KiiUser.CurrentUser);
		// Logs in again with the pair stored on the user before the splash is let run past its
		// three seconds.
		KiiUser.LogIn (GameData.instance.user.UID, GameData.instance.user.KiiCloudPass);
		Game.Run ("wait 0.2");
		Assert.Equal ("title", Game.Scene);
	}

	[Fact]
	public void SplashTakesATapOnlyAfterOneSecondAndDeleteWipesSavedData ()
	{
		Game.Start ("splash");
		Game.Run ("wait 0.1");
		Assert.NotEqual ("", PlayerPrefs.GetString ("Saves.0.UidKey"));
		// Delete then a tap at 0.1 s: the saved UID key is expected cleared and the tap ignored;
		// after another 0.9 s, one second in, a tap moves to the title.
		Game.Run ("key Delete", "tap");
		Assert.Equal ("", PlayerPrefs.GetString ("Saves.0.UidKey"));
		Assert.Equal ("splash", Game.Scene);
		Game.Run ("wait 0.9", "tap");
		Assert.Equal ("title", Game.Scene);
	}

	[Fact]
	public void UidAndCloudPasswordAreKeptAcrossStarts ()
	{
		Game.Start ("splash");
		Game.Run ("wait 0.1");
		UserData first = GameData.instance.user;
		Assert.NotNull (KiiCloudModel.instance);
		Game.Restart ("splash");
		Game.Run ("wait 0.1");
		Assert.Equal (first.UID, GameData.instance.user.UID);
		Assert.Equal (first.KiiCloudPass, GameData.instance.user.KiiCloudPass);
		// The kept UID is stored in its Base64 form under Saves.0.UidKey.
		Assert.Equal (StringHelper.ToBase64 (first.UID), PlayerPrefs.GetString ("Saves.0.UidKey"));
		// The second start signs in with the kept pair instead of registering it again.
		Assert.NotNull (KiiCloudModel.instance);
		Assert.NotNull (KiiUser.CurrentUser);
	}

	[Fact]
	public void SavedScoreKeepsTheBestAndPlayCountAddsToTheSession ()
	{
		Game.Start ("title");
		UserData user = GameData.instance.user;
		// The first call's score 3 beats the second's 2, so both the score and the 5.3 result from
		// that first call stay saved.
		user.SaveScore (1, 5.3f, 3);
		user.SaveScore (1, 5.6f, 2);
		Assert.Equal (3, user.GetScore (1));
		Assert.Equal (5.3f, PlayerPrefs.GetFloat ("Saves.Score.1.result"));
		// With PlayNum preset to 7, a fresh UserData and one increment expect 8 persisted and a
		// session count of 1, so each new instance starts its session count at zero.
		PlayerPrefs.SetInt ("PlayNum", 7);
		user = new UserData ();
		user.playCnt++;
		Assert.Equal (8, PlayerPrefs.GetInt ("PlayNum"));
		Assert.Equal (1, user.playCntThisSession);
	}
}
