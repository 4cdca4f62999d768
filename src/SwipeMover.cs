/*
 * Each frame, moves this object by the swipe values from the InputHelper on the object named
 * MainCamera, then clamps it into moveArea.
 */
using UnityEngine;

public class SwipeMover : MonoBehaviour {

	public Rect moveArea;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The helper is looked up every frame; without one, the object does not move.
		InputHelper helper = GameObject.Find("MainCamera").GetComponent<InputHelper>();
		if( helper != null ) {
			// A swipedX of 0.3 moves 0.3 units per second, about 0.005 per frame at 60 fps.
			transform.Translate( ( helper.swipedX * 1.0f * Time.deltaTime ), ( helper.swipedY * 1.0f * Time.deltaTime ), 0 );
		
			//移動領域
			if( transform.position.x < moveArea.x ) { transform.localPosition = new Vector3( moveArea.x, transform.localPosition.y, transform.localPosition.z ); }
			// Bounds are checked on the world position, while the clamped value is written to the
			// local position.
			if( transform.position.x > moveArea.x + moveArea.width ) { transform.localPosition = new Vector3( moveArea.x + moveArea.width, transform.localPosition.y, transform.localPosition.z ); }
			if( transform.position.y < moveArea.y ) { transform.localPosition = new Vector3( transform.localPosition.x, moveArea.y, transform.localPosition.z ); }
			if( transform.position.y > moveArea.y + moveArea.height ) { transform.localPosition = new Vector3( transform.localPosition.x, moveArea.y + moveArea.height, transform.localPosition.z ); }
		}
	}
}
