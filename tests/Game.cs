using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using KiiCorp.Cloud.Analytics;
using KiiCorp.Cloud.Storage;
using UnityEngine;

// Drives the game through the Player's scenes, in this process, and keeps what it prints.
static class Game
{
	public static StringWriter Output = new StringWriter ();

	// A first start: no saved data, an empty cloud, and the statics of a new process.
	public static void Start (string scene, bool japanese = false)
	{
		Environment.SetEnvironmentVariable ("KII_STORE", Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json"));
		Kii.Initialize ("test", "test", Kii.Site.JP);
		PlayerPrefs.DeleteAll ();
		AudioController.BgmPlay = AudioController.SePlay = false;
		AudioController.BgmVolume = AudioController.SeVolume = 1f;
		Host.SetAndroidStatic ("android.os.Build", "MANUFACTURER", null);
		TermData.orgLang = japanese;
		Restart (scene);
	}

	// A later start: the saved data and the cloud stay.
	public static void Restart (string scene)
	{
		foreach (Type t in new[] { typeof(GameData), typeof(KiiCloudModel) }) {
			t.GetField ("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		}
		Output = new StringWriter ();
		Console.SetOut (Output);
		Console.SetError (TextWriter.Null);
		Player.Start (scene);
	}

	public static void Run (params string[] commands)
	{
		foreach (string c in commands) {
			Player.Run (c);
		}
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	public static string[] Lines { get { return Output.ToString ().Split ('\n').Select (l => l.TrimEnd ('\r')).ToArray (); } }

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	// The stage chosen on stage select after a start from splash, by a player who has cleared
	// clearLevel stages.
	public static void Choose (int stage, int clearLevel)
	{
		GameData.instance.IsStartFormally = true;
		GameData.instance.loadMasters ();
		GameData.instance.user.clearLevel = clearLevel;
		GameData.instance.nextStage = stage;
	}

	// Another player who has cleared levels 1 to level, one saved object a level, as the game saves them.
	public static void OtherPlayer (string name, int level)
	{
		KiiUser.BuilderWithName (name).Build ().Register ("password");
		for (int l = 1; l <= level; l++) {
			KiiObject o = KiiUser.CurrentUser.Bucket (UserData.CLEAR_LEVEL).NewKiiObject ();
			o [UserData.CLEAR_LEVEL] = l;
			o.Save ();
		}
	}

	// How many saved ClearLevel objects the cloud holds for each level.
	public static Dictionary<string, int> CloudLevels ()
	{
		ResultCondition c = new ResultCondition ();
		c.GroupingKey = UserData.CLEAR_LEVEL;
		return KiiAnalytics.GetResult ("234", c).SnapShots.ToDictionary (s => s.Name, s => (int)s.Data.Get (0));
	}
}
