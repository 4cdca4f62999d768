/*
 * Hides its GUIText, GUITexture and SpriteRenderer at start, and shows them when Main's phase
 * first equals the configured phase.
 */
using UnityEngine;

public class MainVisibleWhen : MonoBehaviour {
	public int phase;
	// Use this for initialization
	void Start () {
		setEnable(false);
	}
	
	// Update is called once per frame
	void Update () {
		if( Main.instance.phase == phase ){
			setEnable(true);
			// Setting phase to -1 stops later frames from matching again, unless Main's phase is
			// itself -1.
			phase = -1;
		}
	}

	void setEnable(bool result = false){
		if( guiText != null){
			guiText.enabled = result;
		}
		if(guiTexture != null){
			guiTexture.enabled = result;
		}
		if(GetComponent<SpriteRenderer>() != null){
			GetComponent<SpriteRenderer>().enabled = result;
		}
	}
}
