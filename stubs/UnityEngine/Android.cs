// Stand-in for the Unity engine (not Unity itself): the Java bridge, standing in for the Android
// device. Statics come from what the host set; calls are printed as "android: <class>.<method>(...)".
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Print (methodName, args);
		}

		protected void Print (string methodName, object[] args)
		{
			Console.WriteLine ("android: " + className + "." + methodName + "(" + string.Join (", ", Array.ConvertAll (args, a => a == null ? "null" : a.ToString ())) + ")");
		}

		public override string ToString ()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T GetStatic<T> (string fieldName)
		{
			object value;
			return Host.androidStatics.TryGetValue (className + "." + fieldName, out value) ? (T)value : default(T);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Print (methodName, args);
		}
	}
}
