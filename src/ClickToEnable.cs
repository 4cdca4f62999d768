using UnityEngine;

public class ClickToEnable : MonoBehaviour {

	public GameObject target;
	public bool result = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets the target active or inactive from result; does nothing while target is unset.
	/// </summary>
	void OnMouseUpAsButton() {
		if( target != null ) { target.SetActive( result ); }	
	}
}
