using UnityEngine;

/// <summary>
/// A clickable child of a stage button; stageNo is filled in by StageSelectStageButton.
/// </summary>
public class StageSelectStageButtonBase : MonoBehaviour
{
	public int stageNo;
	private GameData game;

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
		Debug.Log ("Clicked " + this.name +" stageNo " + stageNo);
		// game is set in Start, so a click before Start has run would hit a null reference.
		game.nextStage = stageNo;
		Application.LoadLevel ("main");
	}
}
