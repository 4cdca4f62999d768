/*
 * On the first phase-2 frame, builds the result display once. It shows the label and its backdrop,
 * adds a stamp texture for the score, and writes rich text with the measured time and the signed
 * error, sized from the screen height.
 */
using UnityEngine;

public class MainLblResult : MonoBehaviour {
	private bool setResult;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Main.instance.phase == 2 && !setResult) {
			// For a screen 1280 px high: base 128, unit text 38, note text 25, stamp 64.
			int baseSize = (int)( Screen.height * 0.10f );	// 適当に決めた基準　縦画面で表示領域に満たない時があるので…
			int mojiSize = (int)( baseSize * 0.30f );	// 内部要素フォントサイズ
			int onpuSize = (int)( baseSize * 0.20f );	// 内部要素フォントサイズ
			int hankoSize = (int)(Screen.height*0.05f); // 判子画像のサイズ

			// 内部に入ってるので、めんどくさいが書く
			float diffTime = Mathf.Round ( ( Main.instance.resultTime - GameData.instance.stageByNow().sec ) * 100 ) / 100;

			//スコアの表示
			Debug.Log(transform.FindChild("lblResult").guiText);
			Debug.Log(transform.FindChild("Scrollback").guiTexture);
			transform.FindChild("lblResult").guiText.enabled = transform.FindChild("Scrollback").guiTexture.enabled = true;

			// 判子の表示
			var hiScore = GameData.instance.scoreNow();
			// A score of 0 shows no stamp; a score of n loads Textures/score followed by n.
			if (hiScore > 0)
			{
				transform.FindChild ("txHanko").guiTexture.texture = Resources.Load<Texture>("Textures/score" + hiScore);
				transform.FindChild ("txHanko").guiTexture.enabled = true;
			}

			// Positive errors get an explicit "+", while negative ones already print their "-".
			GetComponentInChildren<GUIText>().text = "<i><size="+baseSize+">"
				+ ( Mathf.Round ( Main.instance.resultTime * 100 ) / 100 ).ToString("n2")
				+ "<size="+mojiSize+"> " + TermData.TermSec() + "</size></size></i>"
				+ "\n <i>"
				+ ( diffTime >= 0 ? "+" : "" ) + diffTime.ToString("n2")
				+ "<size="+onpuSize+"> " + TermData.TermSec() + "</size></i> ";

			setResult = true;
		}
	}
}
