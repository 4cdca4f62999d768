using UnityEngine;

public class AudioClipLoader : MonoBehaviour {

	public string path = "";

	// Use this for initialization
	void Start () {

		// Set path
		audio.clip = Resources.Load ( "Sounds/" + path ) as AudioClip;

		// Awake時再生
		if(audio.playOnAwake) {
			// The clip is assigned only here in Start, so play-on-awake is repeated by hand.
			audio.Play();
		}

	}
	
	// Update is called once per frame
	void Update () {

	}
}
