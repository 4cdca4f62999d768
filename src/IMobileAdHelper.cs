/*
 * Wraps the ad plugin. prepareInterstitial registers the three identifiers and starts preloading
 * the interstitial spot. showInterstitial shows that same spot id, so callers prepare first, as
 * the Awake methods here do.
 */
using UnityEngine;

public class IMobileAdHelper
{
	public IMobileAdHelper ()
	{
	}
	
	public static int adViewID;

	//広告を準備する
	public static void prepareInterstitial ()
	{
		
		//プラットフォームIDを取得
		string platformId = "YOUR_PLATFORM_ID";
		string mediaId = "YOUR_MEDIA_ID";
		string interstitialSpotId = "YOUR_INTERSTITIAL_SPOT_ID";

		//SDKに広告枠IDを登録
		IMobileSdkAdsUnityPlugin.register (platformId, mediaId, interstitialSpotId);
		
		//事前ロードを実行
		IMobileSdkAdsUnityPlugin.start (interstitialSpotId);
	}
	
	//イメクラ終了広告を表示する
	public static void showInterstitial ()
	{
		
		//インタースティシャル広告を表示する
		IMobileSdkAdsUnityPlugin.show ("YOUR_INTERSTITIAL_SPOT_ID");
	}
}
