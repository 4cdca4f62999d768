/*
 * Scales immediate-mode GUI to a layout 1920 units tall: SetMatrix applies the factor, and ScaledX
 * and ScaledY turn screen pixels into layout units.
 */
using UnityEngine;

public class GUIHelper {

	static float scale  = 0;
	static GUIHelper()
	{
		// Computed once, when the class is first used, so a later change in screen height is not
		// picked up.
		scale = Screen.height / 1920f;
	}

	//現在のmatrixがなんだろうと破壊
	
	public static void SetMatrix()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale, scale, 1));
	}
	
	public static float ScaledX(float x)
	{
		return x / scale;
	}
	
	public static float ScaledY(float y)
	{
		return y / scale;
	}
}

public class G : GUIHelper{}
