// Stands in for the Unity engine: UnityEvent and UnityAction (listeners added from code; Invoke calls
// them in the order they were added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		readonly List<Delegate> m_Calls = new List<Delegate>();

		protected void AddCall(Delegate call)
		{
			if (call != null) m_Calls.Add(call);
		}

		// Unity removes every call to the same method on the same target.
		protected void RemoveCall(Delegate call)
		{
			if (call == null) return;
			m_Calls.RemoveAll(c => c.Target == call.Target && c.Method == call.Method);
		}

		public void RemoveAllListeners()
		{
			m_Calls.Clear();
		}

		// A listener added or removed while the event runs takes effect from the next Invoke.
		protected Delegate[] Calls()
		{
			return m_Calls.ToArray();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate d in Calls()) ((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}
}
