using UnityEngine;

/// <summary>
/// On Escape, shows an interstitial and quits once it closes or fails to load.
/// </summary>
public class AndroidBack : MonoBehaviour
{
	private bool closing = false;
	private bool startAd = false;

	void Awake ()
	{
		IMobileAdHelper.prepareInterstitial ();
		IMobileSdkAdsUnityPlugin.addObserver (this.gameObject.name);
	}

	// Use this for initialization
	void Start ()
	{
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			//イメクラ終了広告を挟む
			closing = true;
		}
		
		// The show call is issued once; a callback then sets startAd.
		if (closing) {
			//インタースティシャル広告を表示する
			IMobileAdHelper.showInterstitial ();
			closing = false;
		}
		
		if (startAd) {
			//広告のフェードアウトが終わってから終了
			Application.Quit ();
		}
	}

	//広告が取得できなかった際に通知を受け取るメソッド
	public void imobileSdkAdsSpotDidFailWithValue (string value)
	{
		// Both callbacks are found by name through the observer registered in Awake.
		startAd = true;
	}

	//広告の表示が終了した際に通知を受け取るメソッド
	public void imobileSdkAdsSpotDidClose (string value)
	{
		startAd = true;
	}
}
