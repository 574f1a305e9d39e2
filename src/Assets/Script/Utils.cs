/*
 * Static helpers for the current time since the Unix epoch and for timing a callback with a
 * stopwatch.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class Utils {
	/// <summary>
	/// The epoch is shifted to local time, so subtracting it from DateTime.Now, which is also
	/// local, gives the time elapsed since the epoch.
	/// </summary>
	private static DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));

	public static long GetNowTime(bool isReturnMS = false) {
		if (isReturnMS) {
			// Ticks are 100 ns, so dividing by 10000 gives milliseconds and a further 1000 gives
			// whole seconds.
			return (DateTime.Now.Ticks - startTime.Ticks) / 10000L;
		}
		return (DateTime.Now.Ticks - startTime.Ticks) / 10000L / 1000L;
	}

	public static void getMethodExpendMS(UnityAction action) {
		System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
		watch.Start();
		// If the action throws, nothing is printed.
		action.Invoke();
		watch.Stop();
		MonoBehaviour.print(string.Format("total: {0} ms", watch.ElapsedMilliseconds));
	}

	public static void getMethodExpendMS<T0>(UnityAction<T0> action, T0 arg0) {
		System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
		watch.Start();
		action.Invoke(arg0);
		watch.Stop();
		MonoBehaviour.print(string.Format("total: {0} ms", watch.ElapsedMilliseconds));
	}

	public static void getMethodExpendMS<T0, T1>(UnityAction<T0, T1> action, T0 arg0, T1 arg1) {
		System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
		watch.Start();
		action.Invoke(arg0, arg1);
		watch.Stop();
		MonoBehaviour.print(string.Format("total: {0} ms", watch.ElapsedMilliseconds));
	}
}
