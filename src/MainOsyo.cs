/*
 * Walks the object back and forth between x -6 and x 6 with iTween until Main reaches phase 2, and
 * then destroys it. Each call to nextMove flips the horizontal scale so the object faces its new
 * heading. It then starts a linear move and names nextMove as the completion callback, so every
 * leg chains the next one.
 */
using UnityEngine;

public class MainOsyo : MonoBehaviour
{
	private bool direction = true;

	// Use this for initialization
	void Start ()
	{
		this.nextMove ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Main.instance && Main.instance.phase == 2) {
			Destroy (gameObject);
		}
	}

	private void nextMove ()
	{
		if (this.direction) {
			this.direction = false;
			this.transform.localScale = new Vector3 (this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
			// The integer Random.Range(50, 1500) yields 50 to 1499, so each leg lasts 0.5 to 14.99
			// seconds, after a delay of 0.01 to 0.99 seconds.
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", 6, "time", Random.Range (50, 1500) / 100f, "easetype", iTween.EaseType.linear, "delay", Random.Range (1, 100) / 100f, "oncompletetarget", gameObject, "oncomplete", "nextMove"));
		} else {
			this.direction = true;
			this.transform.localScale = new Vector3 (this.transform.localScale.x * -1, this.transform.localScale.y, this.transform.localScale.z);
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -6, "time", Random.Range (50, 1500) / 100f, "easetype", iTween.EaseType.linear, "delay", Random.Range (1, 100) / 100f, "oncompletetarget", gameObject, "oncomplete", "nextMove"));
		}
	}

}
