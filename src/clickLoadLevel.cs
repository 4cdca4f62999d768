/*
 * Loads the named scene in three ways: a tap anywhere in SCREEN mode, a click on this object in
 * OBJECT mode, or automatically after autoLoad seconds when autoLoad is positive. Taps are ignored
 * before allowSecond.
 */
using UnityEngine;

public class clickLoadLevel : MonoBehaviour {

	public enum types {SCREEN, OBJECT}

	public string level;
	public types type;
	public float allowSecond;
	public float autoLoad;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// 何秒か経過するまでは判定しない
		if( Time.timeSinceLevelLoad < allowSecond ) { return; }

		// 画面タップでロード
		if( type == types.SCREEN && Input.GetMouseButtonDown(0) ) { Application.LoadLevel ( level ); }

		// 一定時間たてば勝手にロード
		if( 0 < autoLoad && autoLoad < Time.timeSinceLevelLoad ) { Application.LoadLevel ( level ); }
	}

	void OnMouseUpAsButton() {

		// オブジェクトタップでロード
		Debug.Log("dddd");
		// This click path does not check allowSecond.
		if( type == types.OBJECT ) { Application.LoadLevel ( level ); }
	}
}
