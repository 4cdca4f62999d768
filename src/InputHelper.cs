/*
 * Handles pointer input in two ways. The static mouseDown and mouseUp detect clicks on GUIText or
 * GUITexture objects; the shared lastTarget makes a click count only if the press and the release
 * both hit the same object, so mouseDown must run each frame before mouseUp. An instance placed on
 * a camera builds decaying swipe values in swipedX and swipedY every frame, and SwipeMover reads
 * them. mousePosition tests the pointer, in 0–1 screen coordinates, against a Rect.
 */
using UnityEngine;

// Prjへの実装：
// 他のスクリプトからは以下のように使用する

// 消えるボタン/GUIを作りたい場合 --------------
// -- 表示中 : Update()の中で↓を使う
// InputHelper.mouseDown( _powerLevelU[i] );
// -- クリックで消したい : Update()の中で↓を使う
// if( InputHelper.mouseUp ( _powerLevelU[i] ) ) {
// hogehogehoge

// スワイプで画面移動したい場合 ------------------
// 1. InputHelperをスワイプ判定したい場所におく（通常はカメラ）
// 2. スワイプで移動対象にしたいオブジェクトに、SwipeMover.cs を追加する


public class InputHelper : MonoBehaviour {

	// ボタンが押された時に一度だけ行われるかどうかの判定用
	static bool mousePressing = false;
	
	// mouseDownで触ったのと同時にmouseUpしているイベントを通過させない為の判定用
	static GameObject lastTarget = null;

	// スワイプの判定用
	private bool startSwipe = false;
	/// <summary>
	/// Swipe totals in fractions of the screen width and height; SwipeMover reads them as a
	/// per-second speed.
	/// </summary>
	public float swipedX = 0, swipedY = 0;
	private float lastX = 0, lastY = 0;

	private void Start () {

	}

	// Update is called once per frame
	private void Update () {

		CheckSwipe ();

	}

	private void CheckSwipe () {
		
		// mouseDown
		if( Input.GetMouseButtonDown(0) ) { 
			startSwipe = true;

			// Dividing by the screen size makes the values independent of resolution; 0.5 always
			// means half the screen.
			lastX = Input.mousePosition.x / Screen.width;
			lastY = Input.mousePosition.y / Screen.height;
		}

		// mouseUp
		if( Input.GetMouseButtonUp(0) ) { 
			startSwipe = false;
		}

		if( Input.GetMouseButton(0) ) {

			// スワイプの判定（普通に動かしたときと速く動かしたときを判別し、それに応じて音を調整できる様にする）
			if( startSwipe ) {
				// Adds this frame's movement while dragging; moving from x 0.40 to 0.45 adds 0.05.
				swipedX += Input.mousePosition.x / Screen.width  - lastX;
				swipedY += Input.mousePosition.y / Screen.height - lastY;
			}
			lastX = Input.mousePosition.x / Screen.width;
			lastY = Input.mousePosition.y / Screen.height;

			// ドラッグ中は、ドラッグ解除した時に少しずつ値が戻る様にスケールする
			swipedX = Mathf.Abs( swipedX ) < 0.001f ? 0 : swipedX > 0 ? swipedX - 1.0f * Time.deltaTime : swipedX + 1.0f * Time.deltaTime;
			swipedY = Mathf.Abs( swipedY ) < 0.001f ? 0 : swipedY > 0 ? swipedY - 1.0f * Time.deltaTime : swipedY + 1.0f * Time.deltaTime;
		}
		else {
			// After release, the decay is only 0.01 per second, a hundred times slower, so the
			// swipe keeps drifting for a long time.
			swipedX = Mathf.Abs( swipedX ) < 0.001f ? 0 : swipedX > 0 ? swipedX - 0.01f * Time.deltaTime : swipedX + 0.01f * Time.deltaTime;
			swipedY = Mathf.Abs( swipedY ) < 0.001f ? 0 : swipedY > 0 ? swipedY - 0.01f * Time.deltaTime : swipedY + 0.01f * Time.deltaTime;
		}
		
		// mouseSwipe(air)
		Debug.Log ( swipedX );
		Debug.Log ( swipedY );
		
	}
	
	// GameObjectを選択/押した時
	public static void mouseDown ( GameObject target ) { 
		// On the press frame, the object is armed only if the pointer actually hits its GUIText or
		// GUITexture.
		if( Input.GetMouseButtonDown(0) ) {
			mousePressing = true;

			// clickイベントを使う為のPassを回す判定
			if( target.guiText != null && target.guiText.HitTest( Input.mousePosition ) ) { lastTarget = target; }
			if( target.guiTexture != null && target.guiTexture.HitTest( Input.mousePosition ) ) { lastTarget = target; }
		}

		// ゲームオブジェクト選択中ならば、その選択していたゲームオブジェクトから外れたときにPassを切る
		if( Input.GetMouseButton(0) && lastTarget == target ) {

			// オブジェクトから外れたらNULL化
			if( target.guiText != null && !target.guiText.HitTest( Input.mousePosition ) ) { lastTarget = null; }
			// While held, moving the pointer off the armed object disarms it, so dragging away
			// cancels the click.
			if( target.guiTexture != null && !target.guiTexture.HitTest( Input.mousePosition ) ) { lastTarget = null; }
		}

	}


	// GameObjectをクリックした時
	public static bool mouseUp ( GameObject target ) { 
		if( Input.GetMouseButtonUp(0) ) {
			mousePressing = false;

			// A release counts only for the armed object; a release outside it clears the arm
			// without returning true.
			if( lastTarget == target ) {

				// クリックしていればtrue
				if( target.guiText != null && target.guiText.HitTest( Input.mousePosition ) ) { return true; }
				if( target.guiTexture != null && target.guiTexture.HitTest( Input.mousePosition ) ) { return true; }

				lastTarget = null;
			}
		}

		return false;

	}

	// 座標判定
	public static bool mousePosition ( Rect area ) { 

		// エリアが選択されてるときに呼ぶ
		Vector3 point;
		point = Input.mousePosition;
		point.x /= Screen.width;
		point.y /= Screen.height;

		// Edges are exclusive; for example, Rect(0, 0, 0.5, 1) covers the left half of the screen.
		if( area.x < point.x && point.x < area.x + area.width &&  area.y < point.y && point.y < area.y + area.height ) {
			return true;
		}
		return false;
	}
}
