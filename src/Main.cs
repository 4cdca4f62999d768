/*
 * Runs one timing round as a phase state machine advanced by clicks. Phase 0 starts the timer, and
 * phase 1 stops it, computes the error against the stage target and writes the share text for both
 * share buttons; later phases only advance. The static instance lets other components read phase
 * and resultTime. Escape restores the sleep setting and returns to stage select.
 */
using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour {

	public static Main instance;

	private GameData game;
	public int phase = 0;
	private float startTime;
	public float resultTime, diffTime;
	public AudioClip sndStart;
	public GameObject btnTwitter, btnLine;

	// Use this for initialization
	void Start () {
		if (NendAdBanner.instance != null) {
			NendAdBanner.instance.Hide();
		}
		instance = this;
		game = GameData.instance;
		// Keeps the screen awake during timing; the system setting is restored on Escape or when
		// the stage finishes.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			switch (phase) {
			case 0:
				startTime = Time.timeSinceLevelLoad;
				SoundHelper.instance.PlaySE(sndStart, 0f, 0f, -10);
				GameObject.Find("bgCenter").renderer.enabled = false;
				GameObject.Find("bgHeader").renderer.enabled = true;
				phase = 1;
				break;
			case 1:
				resultTime = Time.timeSinceLevelLoad - startTime;
				// Absolute error rounded to 0.01; with a target of 10 s and a measurement of
				// 10.237 s, 0.237 × 100 = 23.7, which rounds to 24, giving 0.24.
				diffTime = Mathf.Round(Mathf.Abs(resultTime - game.stageByNow().sec) * 100) / 100;
				GameObject.Find("bgHeader").renderer.enabled = false;
				phase = 2;
				btnTwitter.GetComponent<ClickToSNS>().baseText = btnLine.GetComponent<ClickToSNS>().baseText = game.stageByNow().sec + "秒の悟りに挑戦し、" + (game.clearedNow() ? "悟りを開きました！" : "失敗しました…") + " 誤差:" + diffTime + " 「悟れ！」 http://www.game.example/zenandsatori";
				break;
			case 2:
				phase = 3;
				break;
			case 3:
				break;
			}
		}

		if ( Input.GetKeyDown(KeyCode.Escape) ) { Screen.sleepTimeout = SleepTimeout.SystemSetting; Application.LoadLevel( "stageselect" ); }
	}

	/// <summary>
	/// Waits one frame, then saves progress if cleared and counts the play before choosing the next
	/// scene.
	/// </summary>
	IEnumerator FinishStage () {

		yield return 0;
		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		// クリアしていたらクリアデータ保存
		if ( game.clearedNow() ) {
			game.user.progressLevel( game.stageByNow().level );
		}
		Debug.Log ( "save score" );
		// Incrementing before the check sends the 20th, 40th and later plays to the review scene.
		game.user.playCnt++;
		// 20回ならリリューに飛ぶ
		if( game.user.playCnt > 0 && game.user.playCnt % 20 == 0 ) {
			Application.LoadLevel("review");
		}
		else {
			Application.LoadLevel("stageselect");
		}
	}
	

}
