/*
 * Holds a stage number and copies it to every StageSelectStageButtonBase child when set, so clicks
 * on the children pick the same stage. clicked stores the number in GameData.nextStage and loads
 * the main scene.
 */
using UnityEngine;

public class StageSelectStageButton : MonoBehaviour
{
	public int _stageNo;
	private GameData game;

	public int stageNo {
		set {
			this._stageNo = value;
			foreach (StageSelectStageButtonBase b in this.GetComponentsInChildren<StageSelectStageButtonBase>()) {
				b.stageNo = value;
			}
		}
		get {
			return this._stageNo;
		}
	}

	// Use this for initialization
	void Start ()
	{
		this.game = GameData.instance;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnMouseUpAsButton ()
	{
	}

	public void clicked ()
	{
		Debug.Log ("Clicked stageNo " + this.stageNo);
		// game is assigned in Start, so clicked must not run before Start.
		game.nextStage = this.stageNo;
		Application.LoadLevel ("main");
	}
}
