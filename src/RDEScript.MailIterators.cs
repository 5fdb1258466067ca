using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	private sealed partial class Mail0160Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs a coroutine that takes one step per MoveNext. Under a Unity coroutine, each yield
		/// of null resumes on the next frame. Step 0 speaks MAIL_S1_0160 with MAIL_S1_0161 as its
		/// extra key. Step 1 conditionally re-enables mail. Step 2 ends the routine.
		/// </summary>
		public bool MoveNext()
		{
			// The current step is read into num and the state is set to -1 before any work runs.
			// If Speak or the flag check throws, the enumerator is left finished. A later MoveNext
			// then returns false instead of repeating the step.
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0160", new string[]
				{
					"MAIL_S1_0161"
				});
				current = null;
				state = 1;
				return true;
			// This step runs on the frame after Speak. The flag is therefore read one frame after
			// the message is queued, not at the moment the routine starts.
			case 1u:
				// RMailOperateEnableB is called only when flag 0 is set. When the flag is clear,
				// this step does nothing except yield once more, so the routine ends at the same
				// step in both cases.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			// Reaching this step means every yield has been consumed. The state stays at -1, so
			// any further MoveNext call falls through the switch and returns false.
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Setting the state to -1 makes every later MoveNext return false without speaking, so
			// a disposed routine cannot replay its lines.
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Rewinding is not supported. To run the script again, create a new instance.
			throw new NotSupportedException();
		}
	}

	// Mail0160Iterator's step and current value, which its MoveNext above reads, and its Current.
	private sealed partial class Mail0160Iterator
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}
	}

	/// <summary>
	/// Same two-step pattern as Mail0160Iterator: it speaks MAIL_S1_0170 and its extra key, then re-enables mail
	/// on the next frame if flag 0 is set.
	/// </summary>
	private sealed class Mail0170Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;
		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0170Iterator()
		{
		}

		/// <summary>
		/// The state values are 0 for the first line, 1 for the flag check and 2 for done. Any
		/// other value, including -1, returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0170", new string[]
				{
					"MAIL_S1_0171"
				});
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// This script has a single step: it speaks MAIL_S1_0180 with an empty extra-key array and
	/// finishes on the following MoveNext.
	/// </summary>
	private sealed class Mail0180Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;
		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0180Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			// Only state 0 does any work. State 1 means the one yield has already been consumed.
			// Every other value, including -1 after Dispose or a completed run, returns false
			// straight away.
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				// An empty array is passed rather than null. Whether Speak accepts null here is
				// not shown.
				MessageWindowManager.Speak("MAIL_S1_0180", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0200. It works the same way as Mail0180Iterator.
	/// </summary>
	private sealed class Mail0200Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;
		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0200Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0200", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0210. It works the same way as Mail0180Iterator.
	/// </summary>
	private sealed class Mail0210Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;
		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0210Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0210", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0220. It works the same way as Mail0180Iterator.
	/// </summary>
	private sealed class Mail0220Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;
		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0220Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0220", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0230. It works the same way as Mail0180Iterator.
	/// </summary>
	private sealed class Mail0230Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0230Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0230", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks MAIL_S1_0240 with MAIL_S1_0241 as its extra key, then re-enables mail on the next
	/// frame if flag 0 is set.
	/// </summary>
	private sealed class Mail0240Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0240Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0240", new string[]
				{
					"MAIL_S1_0241"
				});
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Same as Mail0240Iterator, but MAIL_S1_0245 has no extra key. The flag check still runs one frame after the
	/// line is spoken.
	/// </summary>
	private sealed class Mail0245Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0245Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0245", new string[0]);
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0250.
	/// </summary>
	private sealed class Mail0250Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0250Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0250", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0260.
	/// </summary>
	private sealed class Mail0260Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0260Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0260", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0270.
	/// </summary>
	private sealed class Mail0270Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0270Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0270", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks MAIL_S1_0280 with MAIL_S1_0281 as its extra key, then conditionally re-enables mail.
	/// </summary>
	private sealed class Mail0280Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0280Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0280", new string[]
				{
					"MAIL_S1_0281"
				});
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks two lines on consecutive steps, then yields once more before ending. That gives four
	/// MoveNext calls in total: three return true and one returns false.
	/// </summary>
	private sealed class Mail0290Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0290Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0290", new string[0]);
				current = null;
				state = 1;
				return true;
			// MAIL_S1_0291 is only reached after the caller has resumed the routine once, so the
			// two lines are never spoken in the same frame.
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0291", new string[0]);
				current = null;
				state = 2;
				return true;
			// This empty step only adds a one-frame pause after the second line.
			case 2u:
				current = null;
				state = 3;
				return true;
			case 3u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Same two-line pattern as Mail0290Iterator, for MAIL_S1_0320 and MAIL_S1_0321.
	/// </summary>
	private sealed class Mail0320Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0320Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0320", new string[0]);
				current = null;
				state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0321", new string[0]);
				current = null;
				state = 2;
				return true;
			case 2u:
				current = null;
				state = 3;
				return true;
			case 3u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0330.
	/// </summary>
	private sealed class Mail0330Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0330Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0330", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks MAIL_S1_0340 with MAIL_S1_0341 as its extra key, then conditionally re-enables mail.
	/// </summary>
	private sealed class Mail0340Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0340Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0340", new string[]
				{
					"MAIL_S1_0341"
				});
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks MAIL_S1_0350 with no extra key, then conditionally re-enables mail on the next step.
	/// </summary>
	private sealed class Mail0350Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0350Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0350", new string[0]);
				current = null;
				state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				current = null;
				state = 2;
				return true;
			case 2u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0360.
	/// </summary>
	private sealed class Mail0360Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0360Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0360", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single-step script for MAIL_S1_0370.
	/// </summary>
	private sealed class Mail0370Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0370Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			if (num != 0u)
			{
				if (num != 1u)
				{
					return false;
				}
				state = -1;
				return false;
			}
			else
			{
				MessageWindowManager.Speak("MAIL_S1_0370", new string[0]);
				current = null;
				state = 1;
				return true;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks three lines, one per step, then adds a final pause frame. That gives five MoveNext
	/// calls before it returns false.
	/// </summary>
	private sealed class Mail0380Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Mail0380Iterator()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0380", new string[0]);
				current = null;
				state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0381", new string[0]);
				current = null;
				state = 2;
				return true;
			case 2u:
				MessageWindowManager.Speak("MAIL_S1_0382", new string[0]);
				current = null;
				state = 3;
				return true;
			case 3u:
				current = null;
				state = 4;
				return true;
			case 4u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed class Chat0010Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public Chat0010Iterator()
		{
		}

		/// <summary>
		/// Runs a chat script in six steps: three lines, then a music crossfade together with a
		/// fourth line, then a pause frame, then the end. A routine driven once per frame therefore
		/// completes on its sixth call.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0u:
				MessageWindowManager.Speak("CHAT_S1_0010", new string[0]);
				current = null;
				state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("CHAT_S1_0011", new string[0]);
				current = null;
				state = 2;
				return true;
			case 2u:
				MessageWindowManager.Speak("CHAT_S1_0012", new string[0]);
				current = null;
				state = 3;
				return true;
			case 3u:
				// The crossfade is started before CHAT_S1_0013 is spoken, so the new track rises
				// under that line rather than after it. Both fades are started in the same step,
				// and neither call waits for the other to finish. The two tracks therefore overlap
				// for as long as the fades run.
				BGMManager.Get("U1BGMP").FadeOut(60, 127);
				// This fade-in starts in the same frame as the fade-out above. Moving it to a
				// later step would leave a gap of at least one frame with only the fading track
				// playing.
				BGMManager.Get("U1BGMC").FadeIn(1, 127);
				MessageWindowManager.Speak("CHAT_S1_0013", new string[0]);
				current = null;
				state = 4;
				return true;
			// This extra yield holds the routine open for one more frame after the last line is
			// spoken. Anything waiting for the coroutine to end therefore resumes a frame later.
			case 4u:
				current = null;
				state = 5;
				return true;
			case 5u:
				state = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

#if false // Left out of the build: the COMPUTER routine's iterator shell, a second copy without steps of the method TK_Computer() in RDEScript.RoomObjects.cs.
	private sealed partial class ComputerIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// state holds the step number and current holds the value returned by Current.
		/// </summary>
		internal int state;

		internal object current;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		public ComputerIterator()
		{
		}
	}
#endif
}
