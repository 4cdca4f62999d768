/*
 * Every frame, sizes the GUITexture's pixel inset so its fixed side equals the screen side times
 * sizePer160/160, with the other side keeping the texture's aspect ratio. It then offsets the
 * inset so the transform position sits at the chosen anchor.
 */
using UnityEngine;

public class guiTextureSizeFixer : MonoBehaviour {

	public enum ANCHOR_X {LEFT, CENTER, RIGHT}
	public enum ANCHOR_Y {TOP, CENTER, BOTTOM}
	public enum SIZEFIX {
		HEIGHT,
		WIDTH
	}

	public ANCHOR_X anchorX;
	public ANCHOR_Y anchorY;
	public SIZEFIX fixTo;	// サイズ化するエリアのアレ
	public float sizePer160;	// 画像の短辺がfixing方向の1/n

	void Start () {
		Resize ();
	}

	void Update () {
		Resize ();
	}

	void Resize () {

		// ゲームオブジェクトにguiTexture componentがなかった場合、エラーを表示して終了
		if(guiTexture == null) {
			Debug.LogError("guiTextureSizeFixer Error : No guiTexture exists.");
			return;
		}

		float newX = 0, newY = 0, newW, newH;

		// Textureのサイズを画面に合わせてリサイズする
		float ratio, size, baseSize, areaSize = fixTo == SIZEFIX.HEIGHT ? Screen.height : Screen.width;
		baseSize = (fixTo == SIZEFIX.HEIGHT?guiTexture.texture.height:guiTexture.texture.width);	// これが基準のサイズ

		// reにページ全体の幅*n/160の倍率を入れる

		size = areaSize * sizePer160 / 160;	// 段違いを吸収

		// With HEIGHT fixed, a screen of 1280, sizePer160 at 16 and a 256×64 texture: size is 128,
		// ratio is 2, so the inset is 512 wide and 128 high.
		ratio = size / baseSize;

		newH = fixTo == SIZEFIX.HEIGHT ? size : 0;
		newW = fixTo == SIZEFIX.HEIGHT ? guiTexture.texture.width * ratio : size;
		newH = fixTo == SIZEFIX.HEIGHT ? newH : guiTexture.texture.height * ratio;

		// Pixel InsetをリサイズしたTextureに合わせる
		switch( anchorX ) {
			case ANCHOR_X.LEFT :
				newX = 0;
				break;
			case ANCHOR_X.CENTER :
				newX = -newW / 2;
				break;
			case ANCHOR_X.RIGHT :
				newX = -newW;
				break;
		}
		// TOP shifts the image down by its full height, so the position marks its top edge.
		switch( anchorY ) {
			case ANCHOR_Y.TOP :
				newY = -newH;
				break;
			case ANCHOR_Y.CENTER :
				newY = -newH / 2;
				break;
			case ANCHOR_Y.BOTTOM :
				newY = 0;
				break;
		}

		guiTexture.pixelInset = new Rect( newX, newY, newW, newH );

	}
}
