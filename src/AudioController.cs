/*
 * Plays this object's audio source as either background music or a sound effect, gated by static
 * play flags and volumes that every instance shares. Start applies the volume for the chosen type
 * and can play at once; PlayThis plays only when the matching flag is on. For background music it
 * also stops whichever different source is recorded in PlayingBGM, so one recorded track is
 * tracked at a time.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public enum types {SE, BGM}

	/// <summary>
	/// Both start false, so PlayThis stays silent until other code sets BgmPlay or SePlay to true.
	/// </summary>
	private static bool _bgm_play = false, _se_play = false;

	public static bool BgmPlay {
		get { return _bgm_play; }
		set { _bgm_play = value; }
	}
	public static bool SePlay {
		get { return _se_play; }
		set { _se_play = value; }
	}

	private static float _bgm_volume = 1f, _se_volume = 1f;
	public static float BgmVolume {
		get { return _bgm_volume; }
		set { _bgm_volume = value; }
	}
	public static float SeVolume {
		get { return _se_volume; }
		set { _se_volume = value; }
	}

	public bool playOnAwake = false;	// あらかじめ再生しておく場合はここをtrueに
	public types type = types.BGM;
	public static AudioSource PlayingBGM;

	public float delay = 0;	// 再生ディレイ指定

	// Use this for initialization
	void Start () {

		// ボリューム設定
		if(audio) {
			// Volume is read once here, so later changes to BgmVolume or SeVolume do not reach
			// sources that have already started.
			audio.volume = type == types.BGM ? BgmVolume : SeVolume;
		}

		// Awake時再生
		if(playOnAwake) {
			PlayThis();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void PlayThis () {
	
		// audio comopnentが紐付いてない場合
		if(audio == null) {
			Debug.LogError("AudioController : No Audio exists.");
		}
		
		// BGM再生
		if(BgmPlay && type == types.BGM) {
			_Play();
			
			// The older track is stopped only if it is a different source; replaying the same
			// source leaves it as just restarted by _Play.
			if(PlayingBGM != null && PlayingBGM != audio) {
				PlayingBGM.Stop();
			}
			PlayingBGM = audio;
		}
		
		// SE再生
		else if(SePlay && type == types.SE) {
			_Play();
		}
		
	}
	
	private void _Play () {
		// Delay is in seconds; zero or a negative value plays immediately.
		if(0 < delay) {
			audio.PlayDelayed(delay);
		}
		else {
			audio.Play();
		}
	}
	
	public void StopThis () {
		audio.Stop();
		
		// The shared record is cleared only when it points at this source, so stopping an effect
		// leaves the current music recorded.
		if(PlayingBGM == audio) {
			PlayingBGM = null;
		}
	}
	
}
