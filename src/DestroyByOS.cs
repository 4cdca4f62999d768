using UnityEngine;

/// <summary>
/// Destroys its object at start when OnAndroid is set; the other flags are not read.
/// </summary>
public class DestroyByOS : MonoBehaviour {
	public bool OnEditor;
	public bool OnAndroid;
	public bool OnIOS;

	// Use this for initialization
	void Start () {
		if(OnAndroid){
			this.Die();
		}
	}

	void Die(){
		// Deactivating first hides the object right away, because Destroy only takes effect at the
		// end of the frame.
		this.gameObject.SetActive(false);
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
