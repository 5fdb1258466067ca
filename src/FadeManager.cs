using System;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------
//	フェード管理
//---------------------------------------------------
/// <summary>
/// Timed fades run once a frame: each entry's update gets the entry, whose time counts the seconds
/// since it was added, until its time is up or the update sets isEnd.
/// </summary>
public class FadeManager
{
	public float time;
	public bool isEnd;

	private readonly float maxTime;
	private readonly Action<FadeManager> onUpdate;

	private static readonly List<FadeManager> entries = new List<FadeManager>();
	private static FadeRunner runner;

	private FadeManager(float maxTime, Action<FadeManager> onUpdate)
	{
		this.maxTime = maxTime;
		this.onUpdate = onUpdate;
	}

	public float GetMaxTime()
	{
		return maxTime;
	}

	public static void Add(string name, float maxTime, Action<FadeManager> onUpdate)
	{
		entries.Add(new FadeManager(maxTime, onUpdate));
		if (runner == null)
		{
			runner = new GameObject(typeof(FadeManager).ToString()).AddComponent<FadeRunner>();
		}
	}

	public static void Stop()
	{
		entries.Clear();
	}

	public static bool IsEnd()
	{
		return entries.Count == 0;
	}

	private class FadeRunner : MonoBehaviour
	{
		void Update()
		{
			foreach (FadeManager entry in entries.ToArray())
			{
				entry.time = Mathf.Min(entry.time + Time.deltaTime, entry.maxTime);
				entry.onUpdate(entry);
				if (entry.isEnd || entry.time >= entry.maxTime)
				{
					entries.Remove(entry);
				}
			}
		}
	}
}
