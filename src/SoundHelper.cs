using UnityEngine;

public class SoundHelper
{
	public static SoundHelper instance = new SoundHelper ();

	// Plays at the SE volume, only while SE is switched on.
	public void PlaySE (AudioClip clip, float x, float y, float z)
	{
		if (AudioController.SePlay) {
			AudioSource.PlayClipAtPoint (clip, new Vector3 (x, y, z), AudioController.SeVolume);
		}
	}
}
