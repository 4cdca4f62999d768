/*
 * Every frame, sets the font size to the screen height or width times sizePer160/160, rounded
 * down.
 */
using UnityEngine;

public class guiTextSizeFixer : MonoBehaviour {

	public enum SIZEFIX {
		HEIGHT,
		WIDTH
	}

	public SIZEFIX fixTo;	// サイズ化するエリアのアレ
	public float sizePer160;	// 画像の短辺がfixing方向の1/n

	void Start () {
		Resize ();
	}

	void Update () {
		Resize ();
	}

	void Resize () {

		// ゲームオブジェクトにguiText componentがなかった場合、エラーを表示して終了
		if(guiText == null) {
			Debug.LogError("guiTextSizeFixer Error : No guiText exists.");
			return;
		}

		// Textureのサイズを画面に合わせてリサイズする
		float areaSize = fixTo == SIZEFIX.HEIGHT ? Screen.height : Screen.width;

		// With a screen 1280 high and sizePer160 at 8, this gives 64.
		areaSize = areaSize * sizePer160 / 160;	// 段違いを吸収

		// サイズを戻す
		guiText.fontSize = Mathf.FloorToInt( areaSize );

	}
}
