/*
 * Shows its renderer or GUI texture once, on the first phase-2 frame in which the cleared state
 * equals result.
 */
using UnityEngine;

public class MainKatu : MonoBehaviour {
	public bool result;
	private bool finish;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( Main.instance.phase == 2 && GameData.instance.clearedNow() == result && !finish)
		{
			if (renderer != null)
			{
				renderer.enabled = true;
			}
			if (guiTexture != null)
			{
				guiTexture.enabled = true;
			}
			finish = true;
		}
	}
}
