/*
 * Opens the Twitter or LINE share page with the text percent-escaped; any type other than Twitter
 * goes to LINE.
 */
using System;
using UnityEngine;

public class SNSHelper
{
	public enum Types {Twitter, Line}

	public static void Send (Types type, string text)
	{
		if (type == Types.Twitter) {
			Application.OpenURL ("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString (text));
		} else {
			Application.OpenURL ("http://line.me/R/msg/text/?" + Uri.EscapeDataString (text));
		}
	}
}
