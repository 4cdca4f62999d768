/*
 * Shows the stage's explanation text after the first click and empties it once Main reaches phase
 * 2.
 */
using UnityEngine;

public class MainLblExplain : MonoBehaviour {

	private GameData game;

	void Start () {
		game = GameData.instance;
		guiText.text = TermData.TermPlayExplain (game.stageByNow().sec);
		guiText.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) guiText.enabled = true;
		if (Main.instance.phase == 2) guiText.text = string.Empty;
	}
}
