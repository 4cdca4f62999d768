// Replacement of iTween, the tween library (outside code), written from the game's callers: MoveTo
// with x, y, z, time, delay, a linear ease, oncomplete and oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	private Hashtable args;
	private Vector3 from, to;
	private float elapsed;
	private bool moving;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		target.AddComponent<iTween> ().args = args;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Value ("delay", 0);
		if (elapsed < delay) {
			return;
		}
		if (!moving) {
			moving = true;
			from = transform.position;
			to = new Vector3 (Value ("x", from.x), Value ("y", from.y), Value ("z", from.z));
		}
		// Every move is linear, whatever easetype is given.
		float t = Mathf.Min (1f, (elapsed - delay) / Value ("time", 1));
		transform.position = from + (to - from) * t;
		if (t >= 1f) {
			Destroy (this);
			if (args.ContainsKey ("oncomplete")) {
				GameObject target = (args ["oncompletetarget"] as GameObject) ?? gameObject;
				target.SendMessage ((string)args ["oncomplete"]);
			}
		}
	}

	private float Value (string key, float defaultValue)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : defaultValue;
	}
}
