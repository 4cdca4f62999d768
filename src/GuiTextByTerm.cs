using UnityEngine;

public class GuiTextByTerm : MonoBehaviour {

	public string TextInJp;
	public string TextInEn;

	// Use this for initialization
	void Start () {
		Debug.Log(TextInJp);
		// Japanese when TermData.orgLang is true, English otherwise; chosen once at Start.
		guiText.text = TermData.orgLang ? TextInJp : TextInEn;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
