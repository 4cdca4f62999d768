// Stand-in for the Unity engine (not Unity itself): what the scripts draw with. Nothing is drawn;
// the host reads what is shown from these components and from the strings GUI keeps each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public abstract class GUIElement : Behaviour
	{
		// The pixel rectangle on screen; GUIElement positions are fractions of the screen.
		public abstract Rect GetScreenRect ();

		public bool HitTest (Vector3 screenPosition)
		{
			return GetScreenRect ().Contains (screenPosition);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;

		// Centred on its position: half a font size wide for each character, a font size high.
		public override Rect GetScreenRect ()
		{
			float w = text.Length * fontSize / 2f;
			return new Rect (transform.position.x * Screen.width - w / 2, transform.position.y * Screen.height - fontSize / 2f, w, fontSize);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public override Rect GetScreenRect ()
		{
			return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUI
	{
		internal static readonly List<string> drawn = new List<string> ();
		public static GUISkin skin = new GUISkin ();
		public static Matrix4x4 matrix;

		// Follows a held press inside the bar: its top gives topValue, its bottom bottomValue.
		public static float VerticalScrollbar (Rect position, float value, float size, float topValue, float bottomValue)
		{
			Vector3 p = new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			if (Input.GetMouseButton (0) && position.Contains (p)) {
				value = topValue + (p.y - position.y) / position.height * (bottomValue - topValue);
			}
			return Math.Clamp (value, Math.Min (topValue, bottomValue), Math.Max (topValue, bottomValue));
		}
	}

	public class GUILayout
	{
		private static Rect area;

		public static void BeginArea (Rect screenRect)
		{
			area = screenRect;
		}

		public static void EndArea ()
		{
			area = new Rect ();
		}

		public static float VerticalScrollbar (float value, float size, float topValue, float bottomValue, params GUILayoutOption[] options)
		{
			return GUI.VerticalScrollbar (area, value, size, topValue, bottomValue);
		}

		/// <summary>
		/// The height is ignored, and VerticalScrollbar ignores its options too; in Unity they set
		/// the control's height.
		/// </summary>
		public static GUILayoutOption Height (float height)
		{
			return new GUILayoutOption ();
		}

		public static void Label (string text)
		{
			GUI.drawn.Add (text);
		}

		public static void Box (string text)
		{
			GUI.drawn.Add (text);
		}

		/// <summary>
		/// Records the label and always returns false, so no script sees a click here; Unity
		/// returns true on the frame the button is clicked.
		/// </summary>
		public static bool Button (string text)
		{
			GUI.drawn.Add (text);
			return false;
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool stretchWidth;
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle box = new GUIStyle (), button = new GUIStyle ();
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Gives the default value and ignores its arguments; Unity builds a translate, rotate and
		/// scale matrix from them.
		/// </summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 ();
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Gives the default value; Unity's identity is the no-rotation quaternion (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		// Edges included.
		public bool Contains (Vector3 point)
		{
			return x <= point.x && point.x <= x + width && y <= point.y && point.y <= y + height;
		}
	}

	public struct Vector2
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Floor (float f)
		{
			return MathF.Floor (f);
		}

		public static int FloorToInt (float f)
		{
			return (int)MathF.Floor (f);
		}

		public static float Round (float f)
		{
			return MathF.Round (f);
		}

		public static float Min (float a, float b)
		{
			return Math.Min (a, b);
		}

		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}
	}

	// The int Range leaves out its max; the float Range takes it in.
	public static class Random
	{
		private static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
