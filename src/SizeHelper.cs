using UnityEngine;

public class SizeHelper
{
	// n/160 of the screen height, the sizePer160 rule of guiTextSizeFixer.
	public static float y160 (float n)
	{
		return Screen.height * n / 160;
	}
}
