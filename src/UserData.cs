/*
 * Persists the player's IDs, clear level, play count and per-stage scores in PlayerPrefs, and
 * reports level progress through KiiCloudModel. Save and Load turn short keys into paths of the
 * form Saves.<dataNo>.<key>, and getValByHash rebuilds that path to read one value from a loaded
 * table. The constructor loads or creates the stored IDs first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using KiiCorp.Cloud.Analytics;
using UnityEngine;
/// <summary>
/// User data.
/// </summary>
public class UserData
{
	private const string UIDKEY = "UidKey";
	private const string KiiCloudPassKEY = "KiiCloudPass";
	private const string SAVES = "Saves";
	private const string DOT = ".";
	public const string CLEAR_LEVEL = "ClearLevel";
	public const string NUMKEY = "num";
	public const string KII_DATA_KEY = "KiiDataKey";
	public const string PLAYNUM = "PlayNum";
	private const string SAVE_SCORE = "Saves.Score";
	protected int _playCnt = -1;


	public int DataNo;
	public string UID;
	public string KiiCloudPass;  
	public string SID;
	public int clearLevel;
	public string kiidatakey = string.Empty;
	public int RankAbove =-1;
	public int playCntThisSession;
	public DateTime RankLoadedTime;

	public List<ClearScore> scores = new List<ClearScore>();

	public struct ClearScore {
		public int id;
		public float result;
		public int score;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="UserData"/> class.
	/// </summary>
	public UserData ()
	{
		// SID is new for each instance, while UID and KiiCloudPass persist between runs.
		loadUser (0);
		SID = Guid.NewGuid ().ToString ();
		Debug.Log ("SID = " + SID);
	}

	/// <summary>
	/// Loads the user.
	/// </summary>
	/// <param name="dataNo">Data no.</param>
	public void loadUser (int dataNo)
	{
		string [] keys = {UIDKEY,KiiCloudPassKEY};
		Hashtable u = Load (0, keys); 
		// A missing value comes back null from _load, so a new GUID is made; both values are
		// written back at once so later runs reuse them.
		UID = (string)(getValByHash (u, 0, UIDKEY) ?? System.Guid.NewGuid ().ToString ());
		KiiCloudPass = (string)(getValByHash (u, 0, KiiCloudPassKEY) ?? System.Guid.NewGuid ().ToString ());
		Save (0, new Hashtable () {
			{ UIDKEY, UID}
		});
		Save (0, new Hashtable () {
			{ KiiCloudPassKEY, KiiCloudPass}
		});
		Debug.Log ("UID = " + UID);
	}

	/// <summary>
	/// Save the specified dataNo and data.
	/// This method automatically attach path.
	/// </summary>
	/// <param name="dataNo">Data no.</param>
	/// <param name="data">Data.</param>
	public void Save (int dataNo, Hashtable data)
	{
		Hashtable h = new Hashtable ();
		foreach (string key in data.Keys) {
			h [SAVES + DOT + dataNo + DOT + key] = data [key];
		}
		_save (h);
	}
	private void _save (Hashtable data)
	{
		foreach (string key in data.Keys) {
			// int and float keep their native PlayerPrefs type; any other value is cast to string
			// and stored through StringHelper.ToBase64.
			if(data [key].GetType() == typeof(int)){
				PlayerPrefs.SetInt(key, (int)data[key]);
			}else if(data [key].GetType() == typeof(float)){
				PlayerPrefs.SetFloat(key, (float)data[key]);
			}else{
				PlayerPrefs.SetString(key, StringHelper.ToBase64((string)data[key]));
			}
		}
	}

	/// <summary>
	/// Load the specified dataNo and keys.
	/// This method automatically attach file path.
	/// </summary>
	/// <param name="dataNo">Data no.</param>
	/// <param name="keys">Keys.</param>
	public Hashtable Load (int dataNo, string [] keys)
	{
		for (int i = 0; i < keys.Length; i++) {
			// The caller's array is rewritten in place, so afterwards it holds full paths instead
			// of short keys.
			keys [i] =(SAVES + DOT + dataNo + DOT + keys [i]);
		}
		return _load (keys); 
	}
	
	private Hashtable _load (string[] keys)
	{
		Hashtable h = new Hashtable ();
		foreach (string key in keys) {
			// Types are tried as string, then float, then int; a stored 0 or empty string looks
			// like a missing key and is returned as null.
			if (PlayerPrefs.GetString(key) != string.Empty) {
				h [key] = StringHelper.FromBase64 (PlayerPrefs.GetString(key));
				continue;
			}
			if (PlayerPrefs.GetFloat(key) != 0) {
				h [key] = PlayerPrefs.GetFloat(key);
				continue;
			}
			if (PlayerPrefs.GetInt(key) != 0) {
				h [key] = PlayerPrefs.GetInt(key);
				continue;
			}
			h [key] = null;
		}
		return h;
	}

	private object getValByHash (Hashtable data, int dataNo, string key)
	{
		return data [SAVES + DOT + dataNo + DOT + key];
	}

	public void saveLevel ()
	{
		Hashtable data;
		data = new Hashtable () {
			{ CLEAR_LEVEL, clearLevel }
		};
		Save (0, data);
	}

	public void loadLevel ()
	{
		string [] keys = {CLEAR_LEVEL};
		Hashtable u = Load (0, keys); 
		// A missing level, or one saved as 0, reads as null and falls back to 0.
		clearLevel = (int)(getValByHash (u, 0, CLEAR_LEVEL) ?? 0);
	}

	/// <summary>
	/// Progresses the level.To save the clear data.
	/// </summary>
	/// <param name="target">Target.</param>
	public void progressLevel (int target)
	{
		// Only a new highest level goes to the cloud; RankAbove is reset to -1 so the rank is
		// fetched again, and an exception is only logged so the local save below still runs.
		if (target > clearLevel) {
			try {
				Hashtable data;
				data = new Hashtable () {
					{ CLEAR_LEVEL, target }
				};
				KiiCloudModel.instance.insert (0, CLEAR_LEVEL, data, string.Empty);
				RankAbove = -1;
			} catch (Exception e) {
				Debug.LogError (e.Message);
			}
		}
		clearLevel = Mathf.Max (clearLevel, target);
		saveLevel ();
	}

	/// <summary>
	/// // DL test
	/// </summary>
	public int cntAbove ()
	{
		ResultCondition query = new ResultCondition ();
		query.GroupingKey = CLEAR_LEVEL;
		try {
			List<GroupedSnapShot> res =  KiiCloudModel.instance.analytics ("233", CLEAR_LEVEL, null);
		} catch (Exception e) {
			Debug.Log (e.Message);
		}
		return -1;
	}

	public int playCnt {
		get{
			// -1 marks the count as not yet read, so PlayerPrefs is read only on first access.
			_playCnt = _playCnt == -1 ?  PlayerPrefs.GetInt (PLAYNUM, 0) : _playCnt;
			return _playCnt;
		}
		set{
			// The getter runs before _playCnt changes, so the delta uses the old value: stored 5
			// set to 6 adds 1 to playCntThisSession.
			playCntThisSession += value - playCnt;
			_playCnt = value;
			PlayerPrefs.SetInt (PLAYNUM, _playCnt);
		}
	}

	public int  GetScore(int id) {
		return PlayerPrefs.GetInt (SAVE_SCORE + "."+id+".score",0);
	}

	public void SaveScore(int id,float result,int score) {
		// Keeps the lowest result and the highest score per id; with no stored result the new one
		// is its own default, so stored 0.3 and 10 stay after a call with 0.5 and 7.
		result = Mathf.Min (PlayerPrefs.GetFloat (SAVE_SCORE + "."+id+".result",result), result);
		score = Mathf.Max (PlayerPrefs.GetInt (SAVE_SCORE + "."+id+".score",0), score);
		PlayerPrefs.SetFloat (SAVE_SCORE + "."+id+".result",result);
		PlayerPrefs.SetInt (SAVE_SCORE + "."+id+".score",score);

	}


}
