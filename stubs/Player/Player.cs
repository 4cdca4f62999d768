// Stand-in for the Unity player (not Unity itself): builds the game's scenes and prefabs from its
// own components, as the scene files would, runs frames, turns typed commands into input, and
// prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	private static Vector3 pointer;

	public static void Main (string[] args)
	{
		string scene = "splash";
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--lang") {
				// Any value after --lang other than ja gives English; this stands in for the
				// device language a real player would report.
				Host.SetLanguage (args [++i] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English);
			} else if (args [i] == "--kindle") {
				// --kindle sets the manufacturer that a real Android device would report through
				// android.os.Build.
				Host.SetAndroidStatic ("android.os.Build", "MANUFACTURER", "Amazon");
			} else {
				scene = args [i];
			}
		}
		Start (scene);
		string line;
		// Input comes from typed lines on standard input rather than from a device; the loop ends
		// at end of input, at quit, or once the game has stopped.
		while ((line = Console.ReadLine ()) != null && Run (line)) {
		}
	}

	public static void Start (string scene)
	{
		Host.Stopped = false;
		// Sets the activity that UnityPlayer.currentActivity gives on a real Android build.
		Host.SetAndroidStatic ("com.unity3d.player.UnityPlayer", "currentActivity", new AndroidJavaObject ("com.unity3d.player.UnityPlayerActivity"));
		Host.RegisterScene ("splash", Splash);
		Host.RegisterScene ("title", Title);
		Host.RegisterScene ("stageselect", StageSelectScene);
		Host.RegisterScene ("main", MainScene);
		Host.RegisterScene ("review", Review);
		Host.RegisterScene ("kiiclouddatareset", DataReset);
		Host.RegisterScene ("test", TestScene);
		Host.RegisterScene ("testscroller", TestScrollerScene);
		Host.RegisterPrefab ("Prefabs/GUI/WindowRecommend", WindowRecommend);
		Host.RegisterPrefab ("Prefabs/StageButton", StageButton);
		Host.Load (scene);
	}

	// Runs one typed command; false once the game has stopped.
	public static bool Run (string command)
	{
		string[] w = command.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Vector3 centre = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		switch (w.Length == 0 ? "" : w [0]) {
		case "":
			break;
		case "wait":
			// Game time passes by stepped frames, not by the clock: seconds divided by
			// Time.deltaTime, rounded, so wait 1.5 at a deltaTime of 0.02 steps 75 frames.
			for (int i = (int)Math.Round (Number (w [1]) / Time.deltaTime); i > 0; i--) {
				Frame (false, pointer, KeyCode.None, null);
			}
			break;
		case "tap":
			// A tap presses at the screen centre for one frame and releases on the next, standing
			// in for a touch.
			Frame (true, centre, KeyCode.None, null);
			Frame (false, centre, KeyCode.None, null);
			break;
		case "click":
			GameObject go = Find (w [1], w.Length > 2 ? int.Parse (w [2]) : 1);
			if (go == null) {
				Console.WriteLine ("no object: " + w [1]);
				break;
			}
			Frame (true, Middle (go), KeyCode.None, null);
			Frame (false, Middle (go), KeyCode.None, go);
			break;
		case "drag":
			Vector3 from = new Vector3 (Number (w [1]), Number (w [2]), 0), to = new Vector3 (Number (w [3]), Number (w [4]), 0);
			// A drag holds the button for 11 frames, moving from start to end in tenths, then
			// releases at the end point.
			for (int i = 0; i <= 10; i++) {
				Frame (true, from + (to - from) * (i / 10f), KeyCode.None, null);
			}
			Frame (false, to, KeyCode.None, null);
			break;
		case "key":
			Frame (false, pointer, (KeyCode)Enum.Parse (typeof(KeyCode), w [1]), null);
			break;
		case "show":
			Show ();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("unknown command: " + command);
			break;
		}
		return !Host.Stopped;
	}

	private static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	private static void Frame (bool button, Vector3 position, KeyCode key, GameObject clicked)
	{
		if (!Host.Stopped) {
			pointer = position;
			Host.SetInput (button, position, key, clicked);
			Host.Step ();
		}
	}

	private static GameObject Find (string name, int n)
	{
		foreach (GameObject go in Host.Objects) {
			// Only active objects with the name are counted, so n picks the nth of them rather
			// than the first match.
			if (go.name == name && go.activeInHierarchy && --n == 0) {
				return go;
			}
		}
		return null;
	}

	private static Vector3 Middle (GameObject go)
	{
		GUIElement e = (GUIElement)go.guiTexture ?? go.guiText;
		if (e == null) {
			// Objects with neither a GUITexture nor a GUIText, such as sprites, are clicked at the
			// screen centre.
			return new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		}
		Rect r = e.GetScreenRect ();
		return new Vector3 (r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	private static void Show ()
	{
		foreach (GameObject go in Host.Objects) {
			List<string> shown = new List<string> ();
			if (go.guiText != null && go.guiText.enabled && go.guiText.text != "") {
				shown.Add ("text \"" + go.guiText.text.Replace ("\n", "\\n") + "\"");
			}
			if (go.guiTexture != null && go.guiTexture.enabled && go.guiTexture.texture != null) {
				shown.Add ("texture " + go.guiTexture.texture.name);
			}
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
			if (sprite != null && sprite.enabled && sprite.sprite != null) {
				shown.Add ("sprite " + sprite.sprite.name);
			}
			NendAdBanner banner = go.GetComponent<NendAdBanner> ();
			if (banner != null && banner.IsShown) {
				shown.Add ("banner");
			}
			if (go.activeInHierarchy && shown.Count > 0) {
				Vector3 p = go.transform.position;
				Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}): {4}", go.name, p.x, p.y, p.z, string.Join (", ", shown)));
			}
		}
		foreach (string s in Host.Drawn) {
			Console.WriteLine ("gui: " + s);
		}
	}

	private static GameObject Make (string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	private static SpriteRenderer AddSprite (GameObject go, string path, bool enabled = true)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer> ();
		r.sprite = path == null ? null : Resources.Load<Sprite> ("Textures/" + path);
		r.enabled = enabled;
		return r;
	}

	private static GUITexture AddTexture (GameObject go, string path, float w, float h, bool enabled = true)
	{
		GUITexture t = go.AddComponent<GUITexture> ();
		t.texture = path == null ? null : Resources.Load<Texture> ("Textures/" + path);
		t.pixelInset = new Rect (-w / 2, -h / 2, w, h);
		t.enabled = enabled;
		return t;
	}

	private static guiTextureSizeFixer AddTextureSizeFixer (GameObject go, float sizePer160)
	{
		guiTextureSizeFixer f = go.AddComponent<guiTextureSizeFixer> ();
		f.anchorX = guiTextureSizeFixer.ANCHOR_X.CENTER;
		f.anchorY = guiTextureSizeFixer.ANCHOR_Y.CENTER;
		f.sizePer160 = sizePer160;
		return f;
	}

	private static AudioSource AddAudio (GameObject go, string clip)
	{
		AudioSource a = go.AddComponent<AudioSource> ();
		a.clip = clip == null ? null : Resources.Load<AudioClip> ("Sounds/" + clip);
		return a;
	}

	private static void Splash ()
	{
		Make ("MainCamera", 0, 0);
		GameObject splash = Make ("Splash", 0, 0);
		splash.AddComponent<Splash> ();
		clickLoadLevel load = splash.AddComponent<clickLoadLevel> ();
		load.level = "title";
		load.type = clickLoadLevel.types.SCREEN;
		load.allowSecond = 1;
		load.autoLoad = 3;
		Background ();
	}

	private static void Background ()
	{
		GameObject background = Make ("background", 0, 0);
		AddSprite (background, null);
		background.AddComponent<Background> ();
	}

	private static void Title ()
	{
		Make ("MainCamera", 0, 0).AddComponent<InputHelper> ();
		Background ();
		GameObject title = Make ("title", 0, 2);
		AddSprite (title, "txTitle");
		title.AddComponent<TitleTextureByTerm> ();

		GameObject start = Make ("lblStart", 0.5f, 0.3f);
		start.AddComponent<GUIText> ();
		GuiTextByTerm term = start.AddComponent<GuiTextByTerm> ();
		term.TextInJp = "すたーと";
		term.TextInEn = "Start";
		start.AddComponent<guiTextSizeFixer> ().sizePer160 = 10;
		clickLoadLevel load = start.AddComponent<clickLoadLevel> ();
		load.level = "stageselect";
		load.type = clickLoadLevel.types.OBJECT;

		GameObject bgm = Make ("bgm", 0, 0);
		AddAudio (bgm, null);
		bgm.AddComponent<AudioClipLoader> ().path = "bgm";
		AudioController music = bgm.AddComponent<AudioController> ();
		music.type = AudioController.types.BGM;
		music.playOnAwake = true;

		GameObject gamefeat = Make ("btnGamefeat", 0.85f, 0.1f);
		AddTexture (gamefeat, null, 0, 0);
		gamefeat.AddComponent<GUITextureLoader> ().path = "btnGamefeat";
		AddTextureSizeFixer (gamefeat, 16);
		gamefeat.AddComponent<ClickToGamefeat> ();
		AddAudio (gamefeat, "click");
		gamefeat.AddComponent<AudioController> ().type = AudioController.types.SE;
		gamefeat.AddComponent<clickSound> ();

		Make ("OtherPlatforms", 0, 0).AddComponent<DestroyByOS> ().OnAndroid = true;
		Make ("AndroidBack", 0, 0).AddComponent<AndroidBack> ();
		Make ("HGAdLoader", 0, 0).AddComponent<HGAdLoader> ();
	}

	private static GameObject WindowRecommend ()
	{
		GameObject window = Make ("WindowRecommend", 0, 0);
		WindowRecommendPanel panel = window.AddComponent<WindowRecommendPanel> ();
		panel.txBase = Make ("txBase", 0, 0, window.transform);
		panel.btnOK = Make ("btnOK", 0, 0, window.transform);
		panel.btnCancel = Make ("btnCancel", 0, 0, window.transform);
		foreach (GameObject go in new[] { panel.txBase, panel.btnOK, panel.btnCancel }) {
			AddTexture (go, null, 0, 0);
			AddTextureSizeFixer (go, 0);
		}
		panel.btnOK.AddComponent<ClickToOpenURL> ();
		panel.btnOK.AddComponent<ClickToEnable> ().result = false;
		panel.btnCancel.AddComponent<ClickToEnable> ().result = false;
		return window;
	}

	private static void StageSelectScene ()
	{
		Make ("MainCamera", 0, 0);
		Make ("StageSelect", 0, 0).AddComponent<StageSelect> ().skin = new GUISkin ();
		Make ("StageSelector", 0, 0);
		Make ("lblFooter", 0.5f, 0.05f).AddComponent<GUIText> ();
		Make ("NendAdBanner", 0, 0).AddComponent<NendAdBanner> ();
	}

	private static GameObject StageButton ()
	{
		GameObject button = Make ("StageButton", 0, 0);
		button.AddComponent<StageSelectStageButton> ();
		GameObject stage = Make ("btnStage", 0.5f, 0, button.transform);
		AddTexture (stage, "btnStage", 800, 160);
		stage.AddComponent<StageSelectStageButtonBase> ();
		Make ("lblStage", 0.5f, 0, button.transform).AddComponent<GUIText> ();
		AddTexture (Make ("txHanko", 0.8f, 0, button.transform), null, 120, 120, false);
		return button;
	}

	private static void MainScene ()
	{
		Make ("MainCamera", 0, 0);
		Main main = Make ("Main", 0, 0).AddComponent<Main> ();
		main.sndStart = Resources.Load<AudioClip> ("Sounds/start");
		AddSprite (Make ("bgCenter", 0, 0), "Main/bgCenter");
		AddSprite (Make ("bgHeader", 0, 3), "Main/bgHeader", false);

		GameObject bozu = Make ("bozu", 0, -1);
		AddSprite (bozu, null);
		bozu.AddComponent<SpriteLoader> ().path = "bozu";
		MainBozu monk = bozu.AddComponent<MainBozu> ();
		monk.sndHit1 = Resources.Load<AudioClip> ("Sounds/hit1");
		monk.sndHit2 = Resources.Load<AudioClip> ("Sounds/hit2");
		monk.sndOk = Resources.Load<AudioClip> ("Sounds/ok");
		monk.sndOkX = Resources.Load<AudioClip> ("Sounds/okx");

		GameObject osyo = Make ("osyo", -6, -3);
		AddSprite (osyo, null);
		osyo.AddComponent<SpriteLoader> ().path = "osyo";
		osyo.AddComponent<MainOsyo> ();

		GameObject katu = Make ("katu", 0, 1);
		AddSprite (katu, "Main/katu", false);
		katu.AddComponent<MainKatu> ().result = false;

		GameObject success = Make ("success", 0, 1);
		AddSprite (success, null, false);
		success.AddComponent<SpriteLoader> ().path = "Main/success1";
		success.AddComponent<MainSuccess> ();

		GameObject explain = Make ("lblExplain", 0.5f, 0.8f);
		explain.AddComponent<GUIText> ();
		explain.AddComponent<MainLblExplain> ();

		GameObject result = Make ("result", 0.5f, 0.6f);
		result.AddComponent<MainLblResult> ();
		Make ("lblResult", 0, 0, result.transform).AddComponent<GUIText> ().enabled = false;
		AddTexture (Make ("Scrollback", 0, 0, result.transform), "Main/scrollback", 600, 300, false);
		AddTexture (Make ("txHanko", 0.3f, 0, result.transform), null, 120, 120, false);

		main.btnTwitter = ShareButton ("btnTwitter", 0.3f, SNSHelper.Types.Twitter);
		main.btnLine = ShareButton ("btnLine", 0.7f, SNSHelper.Types.Line);
		Make ("btnEnd", 0.5f, 0.5f).AddComponent<MainClickEnd> ();

		GameObject se = Make ("se", 0, 0);
		AddAudio (se, null).playOnAwake = true;
		se.AddComponent<AudioClipLoader> ().path = "se";
		se.AddComponent<MainSE> ();
	}

	private static GameObject ShareButton (string name, float x, SNSHelper.Types type)
	{
		GameObject button = Make (name, x, 0.15f);
		AddTexture (button, name, 200, 100);
		button.AddComponent<ClickToSNS> ().type = type;
		button.AddComponent<MainVisibleWhen> ().phase = 2;
		return button;
	}

	private static void Review ()
	{
		Make ("MainCamera", 0, 0);
		Make ("btnYes", 0, 0).AddComponent<ReviewDialogButton> ().result = true;
		Make ("btnNo", 0, 0).AddComponent<ReviewDialogButton> ().result = false;
	}

	private static void DataReset ()
	{
		Make ("MainCamera", 0, 0);
		Make ("KiiCloudDataReset", 0, 0).AddComponent<KiiCloudDataReset> ();
	}

	private static void TestScene ()
	{
		Make ("MainCamera", 0, 0).AddComponent<InputHelper> ();
		Make ("Test", 0, 0).AddComponent<Test> ().skin = new GUISkin ();
		GameObject swipe = Make ("swipe", 0, 0);
		AddSprite (swipe, "bozu");
		swipe.AddComponent<SwipeMover> ().moveArea = new Rect (-3, -5, 6, 10);
	}

	private static void TestScrollerScene ()
	{
		Make ("MainCamera", 0, 0);
		GameObject scroller = Make ("TestScroller", 0, 0);
		AddSprite (scroller, "bozu");
		scroller.AddComponent<TestScroller> ();
	}
}
