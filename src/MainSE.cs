/*
 * Replays its audio clip at random intervals, with a slightly varied pitch and a fade-in.
 * SetNextTime sets the wait to the clip length plus blank plus a random extra; Update counts that
 * down and restarts the clip at zero volume.
 */
using System;
using UnityEngine;

public class MainSE : MonoBehaviour
{


	void Start ()
	{
		this.SetNextTime ();
		audio.volume = 0;
		audio.pitch = UnityEngine.Random.Range (0, 100) / 1000.0f + 0.95f;
	}


	// Update is called once per frame
	void Update ()
	{
		NextStartTime -= Time.deltaTime;
		if (this.NextStartTime < 0) {
			audio.volume = 0.0f;
			// The integers 0 to 99 divided by 1000 plus 0.95 give a pitch from 0.95 to 1.049.
			audio.pitch = UnityEngine.Random.Range (0, 100) / 1000.0f + 0.95f;
			audio.Play ();
			SetNextTime ();
		}

		if (audio.volume < 1.0f) {
			// VolumeUpDuration acts as a rate per second: the default 0.5 takes two seconds to
			// fade from 0 to 1.
			audio.volume = Mathf.Min (1f, audio.volume + Time.deltaTime * this.VolumeUpDuration);

		}
	}

	private void SetNextTime ()
	{
		if (audio.clip != null) {
			// Example: a 2-second clip with blank 1 waits 3 seconds plus a random 0.01 to 2.
			this.NextStartTime = UnityEngine.Random.Range (1f, Mathf.Round (audio.clip.length * 100)) / 100.0f + audio.clip.length + this.blank;
		}
	}

	public float VolumeUpDuration = .5f;
	public float blank;
	private float NextStartTime;
}
