using UnityEngine;
using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Core;
using LitJson;

/// <summary>
/// Test scene that wipes local PlayerPrefs and calls truncate on the cloud model for ClearLevel.
/// </summary>
public class KiiCloudDataReset : MonoBehaviour
{

	private KiiCloudModel model;

	// Use this for initialization
	void Start ()
	{
		Debug.Log ("Truncated.");
		model = KiiCloudModel.instance;
		KiiCloudModel.instance.truncate (0,UserData.CLEAR_LEVEL,string.Empty);
		PlayerPrefs.DeleteAll ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
