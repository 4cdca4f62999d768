using UnityEngine;

/// <summary>
/// Loads Textures/&lt;path&gt; at Start; an asset that is missing or not a Texture2D gives null.
/// </summary>
public class GUITextureLoader : MonoBehaviour {

	public string path = "";

	// Use this for initialization
	void Start () {

		// Set path
		guiTexture.texture = Resources.Load ( "Textures/" + path ) as Texture2D;

	}
	
	// Update is called once per frame
	void Update () {

	}
}
