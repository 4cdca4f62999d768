using UnityEngine;

public class ClickToOpenURL : MonoBehaviour {

	public string URLAndroid = "";
	public string URLKindle = "";
	public string URLiOS = "";
	public string URLOther = "";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton() {
		// Kindle devices get the Kindle link; every other device opens the Android link.
		if( DeviceHelper.IsKindle() ){
			Application.OpenURL ( URLKindle );
		}
		else{
			Application.OpenURL ( URLAndroid );
		}
	}
}
