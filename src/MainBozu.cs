/*
 * From the moment Main reaches phase 2, shows a result sprite and plays a sound. On a clear, the
 * sprite set depends on the stage layer, with an "x" variant for a score of 4 or more; otherwise
 * it separates a near miss within 2 s from a far miss. Sprites are reloaded every phase-2 frame,
 * but the sounded flag lets the sound play only once.
 */
using UnityEngine;

public class MainBozu : MonoBehaviour {
	private GameData game;
	public AudioClip sndHit1;
	public AudioClip sndHit2;
	public AudioClip sndOk;
	public AudioClip sndOkX;
	private bool sounded;

	void Start () {
		game = GameData.instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (Main.instance.phase == 2)
		{
			var img = GetComponent<SpriteRenderer>();
			if (img == null) return;
			Sprite[] imgs;
			if (game.clearedNow()) {
				// This suffix selects the alternate asset for a score of 4 or more, for both the
				// sprite and the sound.
				var x = game.scoreNow() >= 4 ? "x" : string.Empty;
				switch (game.stageByNow().layer) {
				case 2:
					imgs = Resources.LoadAll<Sprite>("Textures/Main/ok2" + x);
					break;
				case 3:
					imgs = Resources.LoadAll<Sprite>("Textures/Main/ok3" + x);
					break;
				case 4:
					imgs = Resources.LoadAll<Sprite>("Textures/Main/ok4" + x);
					break;
				case 5:
					imgs = Resources.LoadAll<Sprite>("Textures/Main/ok5" + x);
					break;
				// Layer 1 and any unlisted layer fall back to ok1.
				case 1:
				default:
					imgs = Resources.LoadAll<Sprite>("Textures/Main/ok1" + x);
					break;
				}
				SoundPlay(game.scoreNow() >= 4 ? sndOkX : sndOk);
			}
			else if (Mathf.Abs(game.stageByNow().sec - Main.instance.resultTime) < 2f)
			{
				// Reached when the stage is not cleared but the result is within 2 s of the
				// target, such as a target of 10 s and a result of 11.5 s.
				SoundPlay(sndHit1);
				imgs = Resources.LoadAll<Sprite>("Textures/Main/ng1");
			}
			else
			{
				SoundPlay(sndHit2);
				imgs = Resources.LoadAll<Sprite>("Textures/Main/ng2");
			}
			// Uses the first sprite from the loaded asset.
			img.sprite = imgs[0];
		}
	}
	
	void SoundPlay(AudioClip clip)
	{
		if (sounded) return;
		
		sounded = true;
		SoundHelper.instance.PlaySE(clip, 0f, 0f, -10);
	}
}
