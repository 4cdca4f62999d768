/*
 * On click, if result is set, opens the store page, using the alternate link when IsKindle returns
 * true. In every case it then loads the stageselect scene.
 */
using UnityEngine;

public class ReviewDialogButton : MonoBehaviour
{
	public bool result;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseUpAsButton ()
	{
		if (result) {
			if (DeviceHelper.IsKindle ()) {
				Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=com.Zenrotro.ZenAndSatori");
			} else {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Zenrotro.ZenAndSatori&hl=ja");
			}
		}
		Application.LoadLevel ("stageselect");
	}

}
