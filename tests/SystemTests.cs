/*
 * Covers the shared systems under the scenes: the background music and sound effect switches in
 * AudioController, the screen-size fixers for GUI text and textures, swipe and scroll input in the
 * test scenes, small helper classes, and the term texts picked by language. Most tests start a
 * scene, change a static switch or the screen size, then read results back from Game.Lines,
 * Host.Drawn or component properties.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SystemTests
{
	[Fact]
	public void BgmPlaysOnlyWhenSwitchedOnAtItsVolumeAndOneAtATime ()
	{
		Game.Start ("title");
		Game.Run ("wait 0.1");
		// With BgmPlay off no bgm line is logged; the switch and volume are then set and the scene
		// restarted so they apply from the scene's start.
		Assert.DoesNotContain ("sound: bgm", Game.Lines);
		AudioController.BgmPlay = true;
		AudioController.BgmVolume = 0.5f;
		Game.Restart ("title");
		Game.Run ("wait 0.1");
		AudioSource first = Game.Find ("bgm").audio;
		Assert.Equal ("bgm", first.clip.name);
		Assert.Contains ("sound: bgm", Game.Lines);
		Assert.Equal (0.5f, first.volume);
		Assert.Same (first, AudioController.PlayingBGM);
		// A second controller on the same clip takes over PlayingBGM; stopping the first leaves it
		// in place, and only stopping the current one clears it to null.
		GameObject other = new GameObject ("bgm2");
		other.AddComponent<AudioSource> ().clip = first.clip;
		AudioController second = other.AddComponent<AudioController> ();
		second.PlayThis ();
		Assert.Same (other.audio, AudioController.PlayingBGM);
		first.GetComponent<AudioController> ().StopThis ();
		Assert.Same (other.audio, AudioController.PlayingBGM);
		second.StopThis ();
		Assert.Null (AudioController.PlayingBGM);
	}

	[Fact]
	public void ClickSoundPlaysOnAReleaseOverItsButtonWhileSeIsOn ()
	{
		Game.Start ("title");
		Game.Run ("wait 0.1", "click btnGamefeat");
		Assert.DoesNotContain ("sound: click", Game.Lines);
		AudioController.SePlay = true;
		// The click on the button makes one click sound; the drag that starts on the button but is
		// released at 100,100 makes none.
		Game.Run ("click btnGamefeat", "drag 918 192 100 100");
		Assert.Single (Game.Lines, "sound: click");
	}

	[Fact]
	public void AmbientSoundReplaysAndStartSoundFollowsTheSeSwitch ()
	{
		Game.Start ("main");
		Game.Choose (1, 0);
		// Within ten seconds no start sound is expected, while the repeating se is expected
		// between 4 and 11 times.
		Game.Run ("tap", "wait 10");
		Assert.DoesNotContain ("sound: start", Game.Lines);
		Assert.InRange (Game.Lines.Count (l => l == "sound: se"), 4, 11);
	}

	[Fact]
	public void SizeFixersFollowTheScreenAndGuiScalesToIt ()
	{
		Game.Start ("title");
		Game.Run ("wait 0.1");
		Assert.Equal (120, Game.Find ("lblStart").guiText.fontSize);
		Assert.Equal (new Rect (-96, -96, 192, 192), Game.Find ("btnGamefeat").guiTexture.pixelInset);
		// Halving the screen halves the 120 font and 192 inset to 60 and 96; the wait lets the
		// fixers run at 540x960 before the size is set back, and ScaledX(100) at 1080x1920 returns
		// 100 unchanged.
		Host.SetScreen (540, 960);
		Game.Run ("wait 0.02");
		Host.SetScreen (1080, 1920);
		Assert.Equal (60, Game.Find ("lblStart").guiText.fontSize);
		Assert.Equal (new Rect (-48, -48, 96, 96), Game.Find ("btnGamefeat").guiTexture.pixelInset);
		Assert.Equal (100f, GUIHelper.ScaledX (100));
	}

	/// <summary>
	/// With sizePer160 of 10 and a 240 by 120 texture, fixing height gives a 240 by 120 inset
	/// placed from top-left at (0, -120) or centred at (-120, -60); fixing width gives 67.5 by
	/// 33.75 at (-67.5, 0) from bottom-right, keeping the 2:1 aspect.
	/// </summary>
	[Theory]
	[InlineData (guiTextureSizeFixer.ANCHOR_X.LEFT, guiTextureSizeFixer.ANCHOR_Y.TOP, guiTextureSizeFixer.SIZEFIX.HEIGHT, 0, -120, 240, 120)]
	[InlineData (guiTextureSizeFixer.ANCHOR_X.CENTER, guiTextureSizeFixer.ANCHOR_Y.CENTER, guiTextureSizeFixer.SIZEFIX.HEIGHT, -120, -60, 240, 120)]
	[InlineData (guiTextureSizeFixer.ANCHOR_X.RIGHT, guiTextureSizeFixer.ANCHOR_Y.BOTTOM, guiTextureSizeFixer.SIZEFIX.WIDTH, -67.5, 0, 67.5, 33.75)]
	public void TextureSizeFixerKeepsTheAspectFromItsAnchor (guiTextureSizeFixer.ANCHOR_X x, guiTextureSizeFixer.ANCHOR_Y y, guiTextureSizeFixer.SIZEFIX fix, float ix, float iy, float w, float h)
	{
		Game.Start ("title");
		GameObject go = new GameObject ("fixed");
		go.AddComponent<GUITexture> ().texture = new Texture2D { width = 240, height = 120 };
		guiTextureSizeFixer fixer = go.AddComponent<guiTextureSizeFixer> ();
		fixer.anchorX = x;
		fixer.anchorY = y;
		fixer.fixTo = fix;
		fixer.sizePer160 = 10;
		Game.Run ("wait 0.02");
		Assert.Equal (new Rect (ix, iy, w, h), go.guiTexture.pixelInset);
	}

	[Fact]
	public void SwipeMovesTheSwipeObjectWithinItsAreaInTheTestScenes ()
	{
		Game.Start ("test");
		// A 900-pixel horizontal drag is expected to read about 0.6 to 0.63 as swipedX with no
		// vertical part; ten seconds later the swipe object rests at x 3.
		Game.Run ("drag 100 960 1000 960", "wait 1");
		InputHelper helper = Game.Find ("MainCamera").GetComponent<InputHelper> ();
		Assert.InRange (helper.swipedX, 0.6f, 0.63f);
		Assert.Equal (0f, helper.swipedY);
		Assert.InRange (Game.Find ("swipe").transform.position.x, 0.6f, 0.8f);
		Game.Run ("wait 10");
		Assert.Equal (3f, Game.Find ("swipe").transform.position.x);
		Assert.Equal (new[] { "こんにちは", "ぬはｗｗｗ", "ぬはｗｗｗ" }, Host.Drawn);
		Game.Start ("testscroller");
		// A tap near the right edge at y 500 moves the scroller to about 1.1 to 1.2, one at y 1400
		// brings it back near 0.
		Game.Run ("drag 1068 500 1068 500", "wait 1");
		Assert.InRange (Game.Find ("TestScroller").transform.position.y, 1.1f, 1.2f);
		Game.Run ("drag 1068 1400 1068 1400", "wait 1");
		Assert.InRange (Game.Find ("TestScroller").transform.position.y, 0f, 0.1f);
	}

	[Fact]
	public void HelpersRollWithinTheRangeAssertInDebugAndTellAKindle ()
	{
		DiceHelper dice = new DiceHelper ();
		for (int i = 0; i < 100; i++) {
			// dice(10, 20, 3) is rolled 100 times and each result must fall within 11 to 20.
			Assert.InRange (dice.dice (10, 20, 3), 11, 20);
		}
		Assert.Throws<Exception> (() => AssertHelper.Assert (false));
		AssertHelper.Assert (true);
		Game.Start ("title");
		Assert.False (DeviceHelper.IsKindle ());
		// Setting the MANUFACTURER static of android.os.Build through Host flips IsKindle from
		// false to true.
		Host.SetAndroidStatic ("android.os.Build", "MANUFACTURER", "Amazon");
		Assert.True (DeviceHelper.IsKindle ());
	}

	[Fact]
	public void TermTextsFollowTheLanguage ()
	{
		// orgLang is a static switch, so each assertion depends on the value set just before it.
		TermData.orgLang = true;
		Assert.Equal ("現在、あなたよりも悟っている人が\n<color=red>3</color>人います。", TermData.TermRankAbove (3));
		Assert.Equal ("<color=#00FF00>○</color>", TermData.TermResultText (true));
		TermData.orgLang = false;
		Assert.Equal ("<color=#FF0000>Failed...</color>", TermData.TermResultText (false));
		Assert.Equal ("I tried to Zen and Satori in 5sec,then succeeded to Satori! Diff:0.5 \"Zen and Satori\" http://games.example/zenandsatori", TermData.TermTweet (5, true, 0.5f));
	}
}
