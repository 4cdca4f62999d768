/*
 * Provides two marker objects and extension methods that wrap a routine in a Task and run that
 * Task as a Unity coroutine; the overload without an out parameter discards the Task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CielaSpike {
	public static class Ninja {
		/// <summary>
		/// These objects carry no data, so they can only be told apart by reference.
		/// </summary>
		public readonly static object JumpToUnity = new object();
		public readonly static object JumpBack = new object();
	}

	public static class ThreadNinjaMonoBehaviourExtensions {
		public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine, out Task task) {
			task = new Task(routine);
			return behaviour.StartCoroutine(task);
		}

		public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine) {
			Task task;
			return StartCoroutineAsync(behaviour, routine, out task);
		}
	}

}
