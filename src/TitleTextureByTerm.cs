using UnityEngine;

public class TitleTextureByTerm : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Any language other than the original uses the English title sprite.
		if (!TermData.orgLang) {
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Textures/txTitleInEn");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
