using UnityEngine;

public class clickSound : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// mouseDown must run every frame before mouseUp so the press on this object is recorded.
		InputHelper.mouseDown( gameObject );

		// クリックしたら音を鳴らす
		if( InputHelper.mouseUp( gameObject ) ) {
			AudioController controller = GetComponent<AudioController>();
			if( controller != null ) { controller.PlayThis(); }
		}
	}
}
