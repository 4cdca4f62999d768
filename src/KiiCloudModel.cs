using System;
using System.Collections;
using System.Collections.Generic;
using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Analytics;

/// <summary>
/// The player's account and buckets on Kii Cloud. dataNo and key are kept for the callers' sake.
/// </summary>
public class KiiCloudModel
{
	private static readonly object sync = new object ();
	private static KiiCloudModel _instance;

	// Made once, on first use; Splash signs in with it on a background thread.
	public static KiiCloudModel instance {
		get {
			lock (sync) {
				if (_instance == null) {
					_instance = new KiiCloudModel ();
				}
				return _instance;
			}
		}
	}

	public KiiCloudModel ()
	{
		Kii.Initialize ("YOUR_APP_ID", "YOUR_APP_KEY", Kii.Site.JP);
		UserData user = GameData.instance.user;
		try {
			KiiUser.LogIn (user.UID, user.KiiCloudPass);
		} catch (Exception) {
			// The first start registers the pair.
			KiiUser.BuilderWithName (user.UID).Build ().Register (user.KiiCloudPass);
		}
	}

	public void insert (int dataNo, string bucket, Hashtable data, string key)
	{
		KiiObject obj = KiiUser.CurrentUser.Bucket (bucket).NewKiiObject ();
		foreach (string k in data.Keys) {
			obj [k] = data [k];
		}
		obj.Save ();
	}

	public void truncate (int dataNo, string bucket, string key)
	{
		KiiUser.CurrentUser.Bucket (bucket).Delete ();
	}

	public List<GroupedSnapShot> analytics (string ruleId, string groupingKey, Hashtable filter)
	{
		ResultCondition condition = new ResultCondition ();
		condition.GroupingKey = groupingKey;
		if (filter != null) {
			foreach (DictionaryEntry f in filter) {
				condition.AddFilter ((string)f.Key, f.Value);
			}
		}
		return new List<GroupedSnapShot> (KiiAnalytics.GetResult (ruleId, condition).SnapShots);
	}
}
