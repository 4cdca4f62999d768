/*
 * Sets up game state in the first scene. Start runs SendKiiCloud through StartCoroutineAsync to
 * create KiiCloudModel.instance. It marks the start as formal, turns music and sound on, loads
 * masters and the user's level, and preloads three sprites.
 */
using UnityEngine;
using System.Collections;
using CielaSpike;
using LitJson;

public class Splash : MonoBehaviour
{
	private GameData game;
	private KiiCloudModel model;

	// Use this for initialization
	void Awake ()
	{

	}

	void Start ()
	{
		this.StartCoroutineAsync (SendKiiCloud ()); 

		game = GameData.instance;
		// StageSelect reads this flag and loads masters itself when it is false.
		game.IsStartFormally = true;
		AudioController.BgmPlay = AudioController.SePlay = true;
		game.loadMasters ();
		game.user.loadLevel ();
		
		ResourcePreload ();

	}

	IEnumerator SendKiiCloud ()
	{
		yield return 0;
		model = KiiCloudModel.instance;
	}

	void ResourcePreload ()
	{
		Resources.Load<Sprite> ("Textures/background");
		Resources.Load<Sprite> ("Textures/bozu");
		Resources.Load<Sprite> ("Textures/osyo");
	}

	// Update is called once per frame
	void Update ()
	{
		// The Delete key wipes every saved PlayerPrefs value.
		if (Input.GetKeyDown (KeyCode.Delete)) {
			Debug.Log ("PlayerPrefs.DeleteAll");
			PlayerPrefs.DeleteAll ();
		}
	}
}
