using System;
using System.Collections;
using System.Threading;
using UnityEngine;

namespace CielaSpike {
	/// <summary>
	/// Runs a routine on a background thread; a yield of Ninja.JumpToUnity moves the rest onto the
	/// coroutine that drives this Task (the main thread), and Ninja.JumpBack back to the thread.
	/// </summary>
	public class Task : IEnumerator {
		private readonly IEnumerator routine;
		private bool onThread = true;
		private volatile bool running, done;
		private object current;

		public Task(IEnumerator routine) {
			this.routine = routine;
		}

		public object Current {
			get { return current; }
		}

		public bool MoveNext() {
			current = null;
			if (running) {
				return true;
			}
			if (done) {
				return false;
			}
			if (onThread) {
				running = true;
				ThreadPool.QueueUserWorkItem(RunOnThread);
				return true;
			}
			if (!routine.MoveNext()) {
				done = true;
				return false;
			}
			if (routine.Current == Ninja.JumpBack) {
				onThread = true;
			} else {
				current = routine.Current;
			}
			return true;
		}

		public void Reset() {
			throw new NotSupportedException();
		}

		// Other yields on the thread do not wait.
		private void RunOnThread(object state) {
			try {
				while (routine.MoveNext()) {
					if (routine.Current == Ninja.JumpToUnity) {
						onThread = false;
						running = false;
						return;
					}
				}
			} catch (Exception e) {
				Debug.LogError(e);
			}
			done = true;
			running = false;
		}
	}
}
