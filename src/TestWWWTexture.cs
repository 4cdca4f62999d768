using UnityEngine;
using System.Collections;

/// <summary>
/// Placeholder; LoadImg only waits one frame.
/// </summary>
public class TestWWWTexture : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	IEnumerator LoadImg(){
		yield return 0;
	}



	// Update is called once per frame
	void Update () {
	
	}
}
