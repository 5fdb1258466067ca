// Stands in for the Unity engine: AsyncOperation, done one frame after it starts.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int m_StartFrame;
		internal Action m_Finish;

		internal AsyncOperation()
		{
			m_StartFrame = Time.frameCount;
			StandIn.s_Operations.Add(this);
		}

		public bool isDone { get; private set; }

		public float progress { get; private set; }

		// Called at the start of each frame; returns true once the operation is over.
		internal bool Tick()
		{
			if (isDone) return true;
			if (Time.frameCount <= m_StartFrame) return false;
			Complete();
			return true;
		}

		internal void Complete()
		{
			if (isDone) return;
			if (m_Finish != null) m_Finish();
			isDone = true;
			progress = 1f;
		}
	}
}
