// Stands in for the Unity engine: runs coroutines after Update and at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		static readonly List<Coroutine> s_All = new List<Coroutine>();
		static int s_EndPass;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Root = routine;
			c.m_Stack.Push(routine);
			s_All.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0)
				{
					Finish(c);
					return;
				}
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e, c.m_Owner);
					Finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!more)
				{
					c.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null && !ReferenceEquals(nested, top))
				{
					c.m_Stack.Push(nested);
					continue;
				}
				Coroutine other = y as Coroutine;
				if (other != null && other.m_Done) continue;
				c.m_Wait = y;
				c.m_WaitFrame = Time.frameCount;
				c.m_WaitEndPass = s_EndPass;
				WaitForSeconds seconds = y as WaitForSeconds;
				if (seconds != null) c.m_ResumeAt = Time.s_Time + seconds.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			s_All.Remove(c);
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in s_All.ToArray())
			{
				if (ReferenceEquals(c.m_Owner, owner) && which(c)) Finish(c);
			}
		}

		internal static void StopOwnedBy(MonoBehaviour owner)
		{
			Stop(owner, c => true);
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame && c.m_WaitEndPass < s_EndPass;
			if (endOfFrame) return false;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.isDone;
			if (Time.frameCount <= c.m_WaitFrame) return false;
			if (w is WaitForSeconds) return Time.s_Time + 1E-07 >= c.m_ResumeAt;
			return true;
		}

		// Resumes each coroutine whose wait is over: after Update, or at the end of the frame.
		internal static void Run(bool endOfFrame)
		{
			if (endOfFrame) s_EndPass++;
			foreach (Coroutine c in s_All.ToArray())
			{
				if (c.m_Done || !Ready(c, endOfFrame)) continue;
				c.m_Wait = null;
				Step(c);
			}
		}

		internal static void Reset()
		{
			foreach (Coroutine c in s_All) c.m_Done = true;
			s_All.Clear();
		}
	}
}
