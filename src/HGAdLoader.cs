/*
 * Downloads a JSON description of a recommendation window and its three images, then hands them to
 * a prefab panel. Start launches LoadData, which appends the current tick count to the URL so each
 * request is distinct. If the JSON fetch returns no bytes, the object destroys itself and stops.
 * Otherwise the JSON is mapped onto the nested structs, the base, OK and cancel textures are
 * fetched one after another, and IsReady is set. Only after that is the prefab created as a child
 * and given both the data and this GameObject.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

/*

-------------- data.json sample ---------------

{
  "baseimg": {
    "path": "【バックボード画像URL】"
  },
  "okimg": {
    "path": "【OKボタン画像URL】",
    "x": 830,
    "y": 730,
    "w": 200,
    "h": 150
  },
  "cancelimg": {
    "path": "【キャンセルボタン画像URL】",
    "x": 500,
    "y": 730,
    "w": 200,
    "h": 150
  },
  "links": {
    "android":"http://play.google.com/store/apps/details?id=com.hoge.hoge",
    "ios":"http://itunes.apple.com/jp/app/id11111111",
    "kindle":"http://amazon.co.jp/gp/mas/app/hogehoge"
  }
}
*/

public class HGAdLoader : MonoBehaviour
{

	private const string DATA_PATH = "http://recommend.example/sp-products/recommend/data.json";
	private const string IMAGE_PREFAB = "Prefabs/GUI/WindowRecommend";
	
	bool IsReady;

	void Start ()
	{
		StartCoroutine (LoadData ());
	}

	IEnumerator LoadData ()
	{
		//wwwでdata.jsonを取ってくる
		string url = DATA_PATH + "?" + DateTime.Now.Ticks.ToString ();
		WWW w = new WWW (url);
		yield return w;
		if (w.size == 0) {
			// 通信に失敗した
			Destroy (this.gameObject);
			yield break;
		}
		// JsonMapper fills the fields by name, so the struct fields must match the JSON keys shown
		// in the sample above.
		loadedobj data = JsonMapper.ToObject<loadedobj> (w.text);
		Debug.Log ("url " + data.baseimg.path);

		//それぞれに対応した画像を取ってくる
		WWW w2 = new WWW (data.baseimg.path);
		yield return w2;
		data.baseimg.tex = w2.texture;
		
		WWW w3 = new WWW (data.okimg.path);
		yield return w3;
		data.okimg.tex = w3.texture;
		
		WWW w4 = new WWW (data.cancelimg.path);	
		yield return w4;
		data.cancelimg.tex = w4.texture;

		this.IsReady = true;

		GameObject prefab = (GameObject)Resources.Load (IMAGE_PREFAB);
		// Vector3.back * 20 places the window at z -20, in front of objects that sit at z 0.
		GameObject go = GameObject.Instantiate (prefab, Vector3.back*20, Quaternion.identity) as GameObject;
		go.transform.parent = this.gameObject.transform;
		go.GetComponent<WindowRecommendPanel> ().SetData (data,this.gameObject);
	}
	
	/// <summary>
	/// x, y, w and h come from the JSON. tex stays empty until its download finishes.
	/// </summary>
	public struct imgobj
	{
		public float x;
		public float y;
		public float w;
		public float h;
		public string path;
		public Texture2D tex;
	}

	public struct linkobj
	{
		public string android;
		public string ios;
		public string kindle;
	}

	public struct loadedobj
	{
		public imgobj baseimg;
		public imgobj okimg;
		public imgobj cancelimg;
		public linkobj links;
	}

	void Update ()
	{
		
	}
}
