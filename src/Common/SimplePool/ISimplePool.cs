/*
 * Pool contract over T with clearing, a warm-up taking a count and an onDone callback, and a
 * DontDestroyOnLoad switch.
 */
using UnityEngine;
using System;


namespace Common.SimplePool {
	public interface ISimplePool<T>
	{
		void PoolClear ();
		void PoolWarmUp (int count, Action onDone);
		void PoolSetDontDestroyOnLoad (bool value);
	}
}
