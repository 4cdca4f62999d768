// Stand-in for the nend banner ads plugin (an ad service that can't be had here): it only remembers
// whether the banner is shown.
using UnityEngine;

public class NendAdBanner : MonoBehaviour
{
	public static NendAdBanner instance;

	public bool IsShown { get; private set; }

	void Awake ()
	{
		instance = this;
	}

	public void Show ()
	{
		IsShown = true;
	}

	public void Hide ()
	{
		IsShown = false;
	}
}
