/*
 * Exercises GUI drawing and a Kii Analytics query. OnGUI applies the optional skin and the scaled
 * matrix, and makes boxes and buttons stretch. It draws sample widgets and a scrollbar 57 units
 * wide at the right edge. GetResult groups results by the clear-level key, logs each snapshot, and
 * logs any exception instead of throwing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Core;
using LitJson;
using KiiCorp.Cloud.Analytics;

public class Test : MonoBehaviour
{
	public GUISkin skin;
	float scrolled;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI ()
	{
		if (skin != null) {
			GUI.skin = skin;
		}

		GUIHelper.SetMatrix ();
		GUI.skin.box.stretchWidth = true;
		GUI.skin.button.stretchWidth = true;

		GUILayout.Label ("こんにちは");
		GUILayout.Box ("ぬはｗｗｗ");
		GUILayout.Button ("ぬはｗｗｗ");

		// ScaledX turns pixels into layout units. At a screen height of 960 the scale is 0.5, so a
		// 540-pixel width becomes 1080 and the bar starts at x 1023.
		scrolled = GUI.VerticalScrollbar (new Rect (GUIHelper.ScaledX (Screen.width) - 57, 0, 57, GUIHelper.ScaledX (Screen.height)), scrolled, 10, 1, 100);
	}

	void GetResult ()
	{
		ResultCondition condition = new ResultCondition ();
		condition.GroupingKey = UserData.CLEAR_LEVEL;

		try {
			GroupedResult gr = KiiAnalytics.GetResult ("234", condition);
			IList<GroupedSnapShot> snapshots = gr.SnapShots;
			Debug.Log ("Snapshot Count " + snapshots.Count);

			foreach (GroupedSnapShot snapshot in snapshots) {
				Debug.Log (snapshot.Data);
			}
		} catch (Exception ex) {
			Debug.Log (ex.Message);
			Debug.Log (ex.StackTrace);
		}
	}
}
