// Stands in for the Unity engine: MonoBehaviour and its coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_StartQueued;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// A null routine gives null in this stub, unlike Unity, which throws a
			// NullReferenceException.
			if (routine == null) return null;
			if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutines.Start(this, routine);
		}

		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.m_Root == routine); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => c == routine); }
		public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }
	}
}
