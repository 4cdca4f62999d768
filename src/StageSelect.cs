/*
 * Builds the stage list, handles scrolling, interstitial ads and the rank footer. Start loads
 * masters when Splash was skipped. It then creates one button per unlocked stage from the top down
 * and starts GetRankFunc, which reuses a cached rank less than a day old or else runs GetRank.
 * GetRank queries Kii Analytics and stores the rank and the fetch time on the user. Update writes
 * the footer once rank is not -1. Dragging and the scrollbar both change scrolled, which OnGUI
 * applies to the y position of the StageSelector object.
 */
using System;
using UnityEngine;
using System.Collections;
using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Core;
using KiiCorp.Cloud.Analytics;
using System.Collections.Generic;

public class StageSelect : MonoBehaviour
{
	public GUISkin skin;
	private GameData game;
	private int mode;
	/// <summary>
	/// While true, Update calls showInterstitial every frame. It is set on every third play of the
	/// session and cleared after 10 seconds.
	/// </summary>
	private bool adOn;
	private bool mouseDown;
	private Vector3 MouseDownStartPosition;
	/// <summary>
	/// Vertical offset of StageSelector in world units, shared by the drag code in Update and the
	/// scrollbar in OnGUI.
	/// </summary>
	private float scrolled = 0;
	private bool LabelSet;
	/// <summary>
	/// -1 means unknown. 0 shows the top-rank text, and any positive value shows the rank-above
	/// text.
	/// </summary>
	private int rank = -1;

	void Awake ()
	{
		IMobileAdHelper.prepareInterstitial ();
	}

	void Start ()
	{

		game = GameData.instance;
		if (!game.IsStartFormally) {
			game.loadMasters ();
			// Clear level 20 unlocks every stage up to level 21 in the loop below.
			game.user.clearLevel=20;//Debug
		}

		StartCoroutine (GetRankFunc ());
		mode = 0;

		// Counts of 3, 6, 9 and so on turn the ad on, while 0 does not. mode was just set to 0, so
		// that test always holds.
		if (game.user.playCntThisSession % 3 == 0 && game.user.playCntThisSession > 0 && mode == 0) {
			this.adOn = true;		
		}
		// Stage Start Buttons
		float addPosY = 1.0f;
		foreach (GameStageData s in game.stages) {
			// That Stage needs new rule.
			if (game.user.clearLevel + 1 < s.level) {
				break;
			}
			GameObject prefab = (GameObject)Instantiate (Resources.Load ("Prefabs/StageButton"),
                new Vector3 (0, addPosY, 0), Quaternion.identity);
			prefab.GetComponent<StageSelectStageButton> ().stageNo = s.id;
			prefab.GetComponentInChildren<GUIText> ().text = "                             " + TermData.TermLevel (s.level, s.sec);
			prefab.transform.parent = GameObject.Find ("StageSelector").transform;
			int score = game.user.GetScore (s.id);
			Debug.Log ("score" + s.id + " " + score);
			if (score > 0) {
				prefab.transform.FindChild ("txHanko").guiTexture.enabled = true;
				// Example: a score of 4 loads the stamp Textures/score4.
				prefab.transform.FindChild ("txHanko").guiTexture.texture = Resources.Load<Texture>("Textures/score" + score);
			}
			// Buttons are placed at y 1.0, 0.8, 0.6 and so on, as children of StageSelector.
			addPosY -= 0.2f;
		}
		
		
	}

	IEnumerator GetRankFunc ()
	{
		yield return 0;
		float passTime = 0;
		TimeSpan ts = System.DateTime.Now - GameData.instance.user.RankLoadedTime;
		passTime = (float)ts.TotalSeconds;
		// The rank is fetched again when it is unknown or older than 86400 seconds.
		if (GameData.instance.user.RankAbove == -1 || passTime > 3600 * 24) {
			yield return 0;
			StartCoroutine (GetRank ());
		} else {
			rank = GameData.instance.user.RankAbove;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		// The banner is shown only during the first second after the scene loads.
		if (Time.timeSinceLevelLoad < 1f && NendAdBanner.instance != null) {
			NendAdBanner.instance.Show ();
		}
		if (Time.timeSinceLevelLoad > 10.0f) {
			this.adOn = false;
		}

		if (this.adOn) {
			IMobileAdHelper.showInterstitial ();
		}



		if (Input.GetMouseButtonDown (0)) {
			this.mouseDown = true;
			this.MouseDownStartPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			this.mouseDown = false;
		}

		if (this.mouseDown) {
			// Drag distance is measured as a fraction of screen height times 5, so dragging up
			// half the screen adds 2.5. Resetting the start point each frame adds only the new
			// movement.
			scrolled += (Input.mousePosition.y - MouseDownStartPosition.y) / Screen.height * 5.0f;
			this.MouseDownStartPosition = Input.mousePosition;
		}

		// Back Key
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("title");
		}

		// LabelSet makes sure the footer text is written only once.
		if (this.rank != -1 && !LabelSet) {
			string result = string.Empty;
			if (this.rank > 0) {
				result = TermData.TermRankAbove (this.rank);
			} else {
				result = TermData.TermRankTop ();
			}

			result = "<color=black>" + result + "</color>";
			
			GameObject.Find ("lblFooter").guiText.text = result;
			this.LabelSet = true;
		}
	}

	void OnGUI ()
	{
		if (skin != null) {
			GUI.skin = skin;	
		}
		skin.button.fontSize = (int)SizeHelper.y160 (8); 

		GUILayout.BeginArea (new Rect (Screen.width - 30, Screen.height * 0.15f, 30, Screen.height * 0.5f));
		// The value from the scrollbar, which runs from 0 to 3.5 with a thumb size of 0.5, becomes
		// scrolled and then the selector's y on each GUI pass.
		scrolled = GUILayout.VerticalScrollbar (scrolled, 0.5f, 0, 3.5f, GUILayout.Height (Screen.height * 0.5f));
		GameObject.Find ("StageSelector").transform.position = new Vector3 (0, scrolled, 0);
		GUILayout.EndArea ();
	}

	// Window
	void windowPlzReview (int windowID)
	{
		// Both buttons set mode back to 0, and the first one also opens the store page.
		if (GUILayout.Button ("評価する")) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Zenrotro.Satori1min&hl=ja");
			this.mode = 0;
		}
		
		if (GUILayout.Button ("後で")) {
			this.mode = 0;
		}
	}

	// ランキング取得
	IEnumerator GetRank ()
	{
		int result = 0;
		yield return new WaitForSeconds (1.0f);
		try {
			int level = GameData.instance.user.clearLevel + 1;
			Debug.Log ("level" + level);
			ResultCondition condition = new ResultCondition ();
			condition.GroupingKey = UserData.CLEAR_LEVEL;
			// Restricts the query to the next level, clearLevel + 1, grouped by the clear-level
			// key.
			condition.AddFilter (UserData.CLEAR_LEVEL, level);
			GroupedResult gr = KiiAnalytics.GetResult ("234", condition);
			IList<GroupedSnapShot> snapshots = gr.SnapShots;
			Debug.Log ("Snapshot Count " + snapshots.Count);
			

			// Only the first snapshot is read, and its last data value is taken as the rank. With
			// no snapshots, result stays 0, which Update shows as the top rank.
			foreach (GroupedSnapShot snapshot in snapshots) {
				Debug.Log (snapshot.Data);
				int score = (int)(snapshot.Data.Get (snapshot.Data.Length () - 1));
				result += score;

				// 最後に足して終わり		
				Debug.Log (result);
				break;
			}
			

			this.rank = result;

			GameData.instance.user.RankAbove = this.rank;
			
			// Storing the time lets GetRankFunc reuse this rank for a day.
			GameData.instance.user.RankLoadedTime = System.DateTime.Now;
		} catch (Exception ex) {
			Debug.Log (ex.Message);
			Debug.Log (ex.StackTrace);
			// On any error the rank stays unknown (-1), so the footer is left as it is and the next
			// visit retries.
			this.rank = -1;
			GameData.instance.user.RankAbove = this.rank;
			GameData.instance.user.RankLoadedTime = System.DateTime.Now;
		}





		yield return 0;


	}

}
