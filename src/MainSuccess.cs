using UnityEngine;

/// <summary>
/// Shows the success mark once phase 2 is reached and the stage is cleared.
/// </summary>
public class MainSuccess : MonoBehaviour {
	// Use this for initialization
	Sprite JustTex;
	void Start () {
		JustTex = Resources.Load<Sprite>("Textures/Main/success2");
	}
	
	// Update is called once per frame
	void Update () {
		if( Main.instance.phase == 2 && !this.renderer.enabled && GameData.instance.clearedNow()){
			// A score of 4 or more swaps in the alternate sprite before the mark appears.
			if(GameData.instance.scoreNow() >= 4){
				GetComponent<SpriteRenderer>().sprite = JustTex;
			}
			this.renderer.enabled = true;
		}

	}
}
