/*
 * Throws an exception when the condition is false, but only in debug builds.
 */
using System;
using UnityEngine;

public class AssertHelper
{
	public AssertHelper ()
	{

	}
	
	public static void Assert (bool condition)
	{
		if (Debug.isDebugBuild && !condition) {
			throw new Exception ("AssertError");
		}
	}
}
