using UnityEngine;

/// <summary>
/// Loads Textures/&lt;path&gt; at Start; a missing asset leaves the renderer with no sprite.
/// </summary>
public class SpriteLoader : MonoBehaviour {

	public string path = "";

	void Start () {

		// Set path
		GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>( "Textures/" + path );

	}
	
	// Update is called once per frame
	void Update () {

	}
}
