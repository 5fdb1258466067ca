// Stands in for Steamworks.NET: SteamAPI, the start and the callback pump of the Steam client (here a plain in-memory client).
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamAPI
	{
		static bool s_Initialized;
		static readonly List<Callback> s_Callbacks = new List<Callback>();
		static readonly Queue<object> s_Pending = new Queue<object>();

		// The stand-in client is always running, so starting it always succeeds.
		public static bool Init()
		{
			s_Initialized = true;
			return true;
		}

		// Hands each result posted since the last call to the callbacks registered for its type.
		public static void RunCallbacks()
		{
			while (s_Pending.Count > 0)
			{
				object result = s_Pending.Dequeue();
				foreach (Callback callback in s_Callbacks.ToArray())
				{
					callback.OnRunCallback(result);
				}
			}
		}

		// Stops the client: results not yet handed on and the registered callbacks are dropped.
		public static void Shutdown()
		{
			s_Initialized = false;
			s_Pending.Clear();
			s_Callbacks.Clear();
		}

		internal static void TestIfAvailable()
		{
			if (!s_Initialized)
			{
				throw new InvalidOperationException("Steamworks is not initialized.");
			}
		}

		internal static void Register(Callback callback)
		{
			s_Callbacks.Add(callback);
		}

		internal static void Post(object result)
		{
			s_Pending.Enqueue(result);
		}
	}

	public abstract class Callback
	{
		internal abstract void OnRunCallback(object result);
	}
}
