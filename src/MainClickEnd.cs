/*
 * Clicking this object once Main reaches phase 3 finishes the stage. After one frame, it frees
 * unused assets and collects garbage if the last collection was more than 10 minutes ago, then
 * restores the sleep setting. If the stage was cleared, it saves progress and the score. It counts
 * the play and loads the review scene on every 20th play, otherwise stage select.
 */
using UnityEngine;
using System.Collections;

public class MainClickEnd : MonoBehaviour {
	private GameData game;

	// Use this for initialization
	void Start () {
		game = GameData.instance;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseUpAsButton() {
		if( Main.instance.phase >= 3) { StartCoroutine( FinishStage() ); }
	}

	IEnumerator FinishStage () {
		
		yield return 0;
		
		// A finish 5 minutes after the last collection skips this step, which limits how often the
		// cost is paid.
		if (game.LastGCDate < System.DateTime.Now.AddMinutes(-10d))
		{
			//不要なデータを開放してGC
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			game.LastGCDate = System.DateTime.Now;
		}
		
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		
		// そうだったらクリアデータ保存、クリアしていたら結果を登録する
		if (game.clearedNow()) {
			game.user.progressLevel( game.stageByNow().level );
			game.user.SaveScore(game.stageByNow().id, Main.instance.resultTime, game.scoreNow());
		}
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
