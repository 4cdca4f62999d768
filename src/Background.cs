using UnityEngine;

/// <summary>
/// Always shows the fixed background sprite from Resources, set once at Start.
/// </summary>
public class Background : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Set path
		GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>( "Textures/background" );

	}
	
	// Update is called once per frame
	void Update () {

	}
}
