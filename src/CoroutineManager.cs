using UnityEngine;
using System.Collections;

/// <summary>
/// Runs coroutines for code that has no component of its own to run them on, on one object kept
/// for that purpose (made again after a scene load has taken it down).
/// </summary>
public static class CoroutineManager
{
	private static MonoEmpty runner;

	public static Coroutine StartCoroutine(IEnumerator routine)
	{
		if (runner == null)
		{
			runner = new GameObject(typeof(CoroutineManager).ToString()).AddComponent<MonoEmpty>();
		}
		return runner.StartCoroutine(routine);
	}
}
