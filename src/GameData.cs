using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The game's state for the whole run: the player's data, the stage masters and the chosen stage.
/// </summary>
public class GameData
{
	private static readonly object sync = new object ();
	private static GameData _instance;

	// Made once, on first use; Splash's background routine may get here first.
	public static GameData instance {
		get {
			lock (sync) {
				if (_instance == null) {
					_instance = new GameData ();
				}
				return _instance;
			}
		}
	}

	// Errors at or under each border add one to the score.
	private static readonly float[] SCORE_BORDERS = { 1.0f, 0.5f, 0.2f, 0.05f, 0f };

	public UserData user = new UserData ();
	public List<GameStageData> stages = new List<GameStageData> ();
	public int nextStage;
	public bool IsStartFormally;
	public DateTime LastGCDate;

	public void loadMasters ()
	{
		TextAsset json = Resources.Load<TextAsset> ("Masters/stages");
		stages = JsonMapper.ToObject<List<GameStageData>> (json.text);
	}

	public GameStageData stageByNow ()
	{
		return stages.Find (s => s.id == nextStage);
	}

	public int scoreNow ()
	{
		int score = 0;
		foreach (float border in SCORE_BORDERS) {
			if (Main.instance.diffTime <= border) {
				score++;
			}
		}
		return score;
	}

	public bool clearedNow ()
	{
		return scoreNow () > 0;
	}
}
