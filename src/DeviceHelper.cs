/*
 * Reads the Android build manufacturer through the Java bridge, stores it in a static field, and
 * compares it with one fixed name.
 */
using UnityEngine;

public class DeviceHelper : ScriptableObject
{
	public static string MODEL;
	public static string MANUFACTURER;
	
	public static bool IsKindle ()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("android.os.Build");
		DeviceHelper.MANUFACTURER = jc.GetStatic<string> ("MANUFACTURER");
		return DeviceHelper.MANUFACTURER == "Amazon";
	}
}
