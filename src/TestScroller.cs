using UnityEngine;

/// <summary>
/// Test that scrolls the object at a speed set by a scrollbar.
/// </summary>
public class TestScroller : MonoBehaviour {

	float y;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The bar value of -100 to 100 becomes up to 1 unit per second.
		this.transform.Translate (0, y*0.01f*Time.deltaTime, 0);
	}

	 void OnGUI(){
		y = GUI.VerticalScrollbar (new Rect(Screen.width-24,Screen.height*0.25f,24,Screen.height*0.5f), y, 1, -100, 100);

	}
}
