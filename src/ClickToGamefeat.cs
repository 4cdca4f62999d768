/*
 * On Android, uses JNI to fetch the current Unity activity and pass it to a static activation call
 * on a plugin class at Start. On click, it creates a controller object from the same SDK and calls
 * show with the activity.
 */
using UnityEngine;

public class ClickToGamefeat : MonoBehaviour {

	private AndroidJavaClass plugin;
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject activity;

	// Use this for initialization
	void Start () {
		//Unityプレイヤーの取得と"activity"変数の初期化
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 

		//プラグインのシングルトンを取得
		plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
		plugin.CallStatic("activateGF", activity, false, true, true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Looks up the player class and activity again as locals instead of reusing the fields set in
	/// Start.
	/// </summary>
	void OnMouseUpAsButton() {
		AndroidJavaObject gfAppController = new AndroidJavaObject("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 

		gfAppController.Call("show", activity);	
	}
}
