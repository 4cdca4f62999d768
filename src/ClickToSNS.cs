using UnityEngine;

public class ClickToSNS : MonoBehaviour {

	public SNSHelper.Types type;
	public string baseText = string.Empty;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// baseText may change at runtime before the tap, as Main does once a result exists.
	/// </summary>
	void OnMouseUpAsButton() {
		SNSHelper.Send( type, baseText );
	}
}
