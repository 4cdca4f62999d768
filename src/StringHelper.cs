using System;
using System.Text;

/// <summary>
/// Base64 of UTF-8 strings, the format of the saved strings.
/// </summary>
public class StringHelper
{
	public static string ToBase64 (string s)
	{
		return Convert.ToBase64String (Encoding.UTF8.GetBytes (s));
	}

	public static string FromBase64 (string s)
	{
		return Encoding.UTF8.GetString (Convert.FromBase64String (s));
	}
}
