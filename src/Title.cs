using UnityEngine;

/// <summary>
/// An empty title scene behaviour.
/// </summary>
public class Title : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	void Update ()
	{
	}

	void OnGUI ()
	{
	}

 
}
