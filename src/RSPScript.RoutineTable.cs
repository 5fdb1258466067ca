using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	//
	// Methods
	//
	[System.Diagnostics.DebuggerHidden]
	public IEnumerator R2_TEL_SE()
	{
		// Each call builds a new enumerator, and no step runs until the caller advances it,
		// usually by passing it to StartCoroutine. Reset is rejected, so a replay needs another
		// call here rather than the same instance.
		return new RSPScript.R2TelSeIterator ();
	}

	[System.Diagnostics.DebuggerHidden]
	public IEnumerator R2_TEL_SE2()
	{
		// The enumerator is a distinct instance from the one R2_TEL_SE returns, so running both
		// does not share step positions.
		return new RSPScript.R2TelSe2Iterator ();
	}

	// The other routines that Awake registers, each standing under another name below or in the
	// other RSPScript files.
	public IEnumerator DEBUG () { return new FadeInExecIterator (); }
	public IEnumerator R2_START () { return RSPsetup3 (); }
	public IEnumerator R2_SCENE1_1 () { return TK_TimeSkipB (); }
	public IEnumerator R2_SCENE1_1_2 () { return S02T020 (); }
	public IEnumerator R2_SCENE1_2 () { return S02T030 (); }
	public IEnumerator R2_START2 () { return RSP_BACK2 (); }
	public IEnumerator R2_SCENE2_1 () { return S02T040 (); }
	public IEnumerator R2_SCENE2_1_2 () { return S02T080 (); }
	public IEnumerator R2_SCENE2_2 () { return Chapter21 (); }
	public IEnumerator R2_SCENE2_3 () { return Chapter22 (); }
	public IEnumerator R2_START3 () { return RSP_TV_Camera (); }
	public IEnumerator R2_SCENE3_1 () { return Chapter24 (); }
	public IEnumerator R2_SCENE3_1_2 () { return Chapter25 (); }
	public IEnumerator R2_SCENE3_1_3 () { return Chapter_Func_14 (); }
	public IEnumerator R2_SCENE3_1_4 () { return Chapter_Func_17 (); }
	public IEnumerator R2_SCENE3_2 () { return Chapter_Func_18 (); }
	public IEnumerator R2_SCENE3_3 () { return Chapter_Func_19 (); }
	public IEnumerator R2_SCENE3_4 () { return Chapter_Func_20 (); }
	public IEnumerator R2_SCENE3_5 () { return Chapter_Func_21 (); }
	public IEnumerator R2_SCENE3_5_2 () { return Chapter_Func_22 (); }
	public IEnumerator R2_SCENE3_6 () { return SC32_4 (); }
	public IEnumerator R2_START4 () { return RSP_BACK3 (); }
	public IEnumerator R2_SCENE4_1 () { return SC32_3 (); }
	public IEnumerator R2_SCENE4_2 () { return SC32_2 (); }
	public IEnumerator R2_SCENE4_3 () { return SC32_1 (); }
	public IEnumerator R2_SCENE4_4 () { return S02T480 (); }
	public IEnumerator R2_SCENE4_5 () { return S02T490 (); }
	public IEnumerator R2_SCENE4_5_2 () { return S02T490B (); }
	public IEnumerator R2_START5 () { return RSPsetup2 (); }
	public IEnumerator R2_SCENE5_1 () { return S02T500 (); }
	public IEnumerator R2_SCENE5_1_2 () { return S02T510 (); }
	public IEnumerator R2_SCENE5_1_3 () { return S02T510B (); }
	public IEnumerator R2_SCENE5_1_4 () { return S02T520 (); }
	public IEnumerator R2_SCENE5_2 () { return RSPFUNC_STANDBYB51 (); }
	public IEnumerator R2_SCENE5_3 () { return RSPFUNC_HQBARIN (); }
	public IEnumerator R2_START6 () { return RSP_BACK (); }
	public IEnumerator R2_SCENE6_1 () { return RSPFUNC_BILLMAE (); }
	public IEnumerator R2_SCENE6_1_2 () { return RSPFUNC_BILLIN (); }
	public IEnumerator R2_SCENE6_1_3 () { return RSPFUNC_BILLIN2 (); }
	public IEnumerator R2_SCENE6_2 () { return EVADV02 (); }
	public IEnumerator R2_SCENE6_3 () { return EVADV09 (); }
	public IEnumerator R2_SCENE6_3_2 () { return EVADV10 (); }
	public IEnumerator R2_SCENE6_3_3 () { return EVADV11 (); }
	public IEnumerator R2_SCENE6_3_4 () { return EVADV12 (); }
	public IEnumerator R2_START7 () { return RSP_TK_TEL_RING_ON_TK (); }
	public IEnumerator R2_SCENE7_1 () { return EVADV13 (); }
	public IEnumerator R2_SCENE7_1_2 () { return EVADV14 (); }
	public IEnumerator R2_SCENE7_1_3 () { return FuncEvent45 (); }
	public IEnumerator R2_SCENE7_1_4 () { return FuncEvent49 (); }
	public IEnumerator R2_SCENE7_2 () { return FuncEvent72 (); }
	public IEnumerator R2_SCENE7_2_2 () { return FuncEvent722 (); }
	public IEnumerator R2_SCENE7_2_3 () { return FuncEvent723 (); }
	public IEnumerator R2_SMAIL_01 () { return FuncEvent745 (); }
	public IEnumerator R2_SMAIL_02 () { return FuncEvent746 (); }
	public IEnumerator R2_SMAIL_03 () { return FuncEvent750 (); }
	public IEnumerator R2_SMAIL_04 () { return FuncEvent751 (); }
	public IEnumerator R2_SMAIL_05 () { return RSP_PUBLIC_05_NEW (); }
	public IEnumerator R2_SMAIL_06 () { return RSP_PUBLIC_09_NEW (); }
	public IEnumerator R2_SMAIL_07 () { return RSP_PUBLIC_07_NEW (); }
	public IEnumerator R2_SMAIL_08 () { return RSP_PUBLIC_08_NEW (); }
	public IEnumerator R2_MAIL_01 () { return new Mail0010Iterator (); }
	public IEnumerator R2_MAIL_02 () { return new Mail0020Iterator (); }
	public IEnumerator R2_MAIL_03 () { return new Mail0030Iterator (); }
	public IEnumerator R2_MAIL_04 () { return new Mail0040Iterator (); }
	public IEnumerator R2_MAIL_05 () { return new Mail0050Iterator (); }
	public IEnumerator R2_MAIL_06 () { return new Mail0060Iterator (); }
	public IEnumerator R2_MAIL_07 () { return new Mail0070Iterator (); }
	public IEnumerator R2_MAIL_08 () { return new Mail0080Iterator (); }
	public IEnumerator R2_MAIL_09 () { return new Mail0090Iterator (); }
	public IEnumerator R2_MAIL_10 () { return new Mail0100Iterator (); }
	public IEnumerator R2_MAIL_11 () { return new Mail0110Iterator (); }
	public IEnumerator R2_MAIL_12 () { return new Mail0120Iterator (); }
	public IEnumerator R2_MAIL_13 () { return new Mail0130Iterator (); }
	public IEnumerator R2_MAIL_14 () { return new Mail0140Iterator (); }
	public IEnumerator R2_MAIL_15 () { return new Mail0150Iterator (); }
	public IEnumerator R2_MAIL_16 () { return new Mail0160Iterator (); }
	public IEnumerator R2_MAIL_17 () { return new Mail0170Iterator (); }
	public IEnumerator R2_MAIL_18 () { return new Mail0180Iterator (); }
	public IEnumerator R2_MAIL_19 () { return new Mail0190Iterator (); }
	public IEnumerator R2_MAIL_20 () { return new Mail0200Iterator (); }
	public IEnumerator R2_MAIL_21 () { return new Mail0210Iterator (); }
	public IEnumerator R2_MAIL_22 () { return new Mail0220Iterator (); }
	public IEnumerator R2_MAIL_23 () { return new Mail0230Iterator (); }
	public IEnumerator R2_MAIL_24 () { return new Mail0240Iterator (); }
	public IEnumerator R2_MAIL_25 () { return TK_Coming (); }
	public IEnumerator R2_MAIL_26 () { return TK_Yatsuh (); }
	public IEnumerator R2_MAIL_27 () { return TK_Bye (); }
	public IEnumerator R2_MAIL_28 () { return TK_Return (); }
	public IEnumerator R2_COMPUTER () { return TK_KeyDisp (); }
	public IEnumerator R2_TELEPHONE () { return RSP_TK_TEL (); }
	public IEnumerator R2_SUISOU () { return TK_MouseCallBack (); }
	public IEnumerator R2_DOOR () { return TK_RoomExit (); }
	public IEnumerator R2_WINDOW () { return TK_MinitCallBack (); }
	public IEnumerator R2_COM_MANU () { return TK_MailOpen (); }
	public IEnumerator R2_LOAD () { return TK_RoomLoad (); }

	// The iterators that R2_TEL_SE and R2_TEL_SE2 build. R2TelSeIterator runs, on the chapter's script, the
	// telephone ring (RSP_TK_TEL_RING_ON, which rings until flag TEL_SE_FLAG is set); the steps of
	// R2TelSe2Iterator stand in no file, so it ends at once.
	private sealed class R2TelSeIterator : IEnumerator
	{
		private readonly IEnumerator routine = FindObjectOfType<RSPScript> ().RSP_TK_TEL_RING_ON ();

		public object Current { get { return routine.Current; } }

		public bool MoveNext () { return routine.MoveNext (); }

		public void Reset () { throw new NotSupportedException (); }
	}

	private sealed class R2TelSe2Iterator : IEnumerator
	{
		public object Current { get { return null; } }

		public bool MoveNext () { return false; }

		public void Reset () { throw new NotSupportedException (); }
	}

	//
	// Nested Types
	//
	private sealed class FadeInExecIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		/// <summary>
		/// state is 0 before the first MoveNext, holds the next step number while paused, and is -1
		/// once finished, after Dispose, or while a step runs. current is always null at a yield,
		/// which a Unity coroutine reads as "resume on the next frame".
		/// </summary>
		internal object current;

		//
		// Constructors
		//
		public FadeInExecIterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		/// <summary>
		/// Both Current views return the same field, so callers only ever see null.
		/// </summary>
		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			// Casting to uint turns -1 into 4294967295. No case matches that, so a finished or
			// disposed run falls through to return false.
			uint num = (uint)this.state;
			// Clearing state before the step runs means that if a step throws, the enumerator
			// stays finished instead of retrying that step on the next call.
			this.state = -1;
			switch (num) 
			{
			case 0u:
				SystemWindowManager.ScreenFadeIn();
				this.current = null;
				this.state = 1;
				return true;
			// This step runs no earlier than the frame after the fade started. Folding it into
			// case 0 would run it in the same frame as the fade call.
			case 1u:
				ScriptManager.ExecFunc(43);
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				// This step only marks completion. The coroutine ends on the third MoveNext, after
				// two one-frame pauses.
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// After Dispose, any later MoveNext returns false without replaying a step.
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// Restarting is not supported. Create a new instance to play the steps again.
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks three keys on separate frames, then pauses one more empty frame. MoveNext returns
	/// true four times and false on the fifth call.
	/// </summary>
	private sealed class Mail0010Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0010Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				// This step itself only yields one frame before the next key. Any longer wait for
				// the player belongs to MessageWindowManager.
				MessageWindowManager.Speak("MAIL_S2_0010");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S2_0011");
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				MessageWindowManager.Speak("MAIL_S2_0012");
				this.current = null;
				this.state = 3;
				return true;
			case 3u:
				// Nothing is spoken here. The step only adds one frame before the run ends, so
				// removing it shortens the sequence by a frame.
				this.current = null;
				this.state = 4;
				return true;
			case 4u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks one key on the first MoveNext and returns false on the second.
	/// </summary>
	private sealed class Mail0020Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0020Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0020");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks one key, then on a later frame may enable the mail control. The run ends on the third
	/// MoveNext.
	/// </summary>
	private sealed class Mail0030Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0030Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0030");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// Flag 0 is read one frame after Speak, not when the coroutine starts, so a change
				// to the flag in that gap is honoured. When the flag is clear, the step still
				// pauses a frame and then ends, leaving the mail controls as they were.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, same shape as Mail0020Iterator: one pause, then finished.
	/// </summary>
	private sealed class Mail0040Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0040Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0040");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Two keys on separate frames plus one trailing empty frame. The fourth MoveNext returns
	/// false.
	/// </summary>
	private sealed class Mail0050Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0050Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0050");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S2_0051");
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.current = null;
				this.state = 3;
				return true;
			case 3u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0060Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0060Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0060");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Same shape as Mail0050Iterator: two keys, then an empty frame, ending on the fourth MoveNext.
	/// </summary>
	private sealed class Mail0070Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0070Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0070");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S2_0071");
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.current = null;
				this.state = 3;
				return true;
			case 3u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0080Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0080Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0080");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0090Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0090Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0090");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0100Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0100Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0100");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0110Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0110Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0110");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0120Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0120Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0120");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Same shape as Mail0030Iterator: the flag 0 check comes one frame after the key is spoken.
	/// </summary>
	private sealed class Mail0130Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0130Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0130");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// The flag is read here rather than in case 0, so it reflects its value at least
				// one frame after Speak was called.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0140Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0140Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0140");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0150Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0150Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0150");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0160Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0160Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0160");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks one key, then enables the mail control on a later frame only if flag 0 is set.
	/// </summary>
	private sealed class Mail0170Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0170Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0170");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks a key with one follow-up key in a single call, then applies the flag 0 check on the
	/// next step.
	/// </summary>
	private sealed class Mail0180Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0180Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				// The follow-up key goes into the same Speak call as the first, so no frame passes
				// between them here. In Mail0010Iterator, separate keys get separate steps.
				MessageWindowManager.Speak("MAIL_S2_0180", new string[]
				{
					"MAIL_S2_0181"
				});
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// If flag 0 is clear, the run still takes this pause and ends on the third
				// MoveNext without enabling anything.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0190Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0190Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0190");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0200Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0200Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0200");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0210Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0210Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0210");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Same shape as Mail0180Iterator: a key with one follow-up in one call, then the flag 0 check on the
	/// following step.
	/// </summary>
	private sealed class Mail0220Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0220Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0220", new string[]
				{
					"MAIL_S2_0221"
				});
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// A key with two follow-up keys in one call, then the flag 0 check.
	/// </summary>
	private sealed class Mail0230Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0230Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				// Both follow-up keys are passed together in array order. Reordering the array
				// changes the order Speak receives them.
				MessageWindowManager.Speak("MAIL_S2_0230", new string[]
				{
					"MAIL_S2_0231",
					"MAIL_S2_0232"
				});
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// As in the other flag steps, the read happens one frame after Speak. A clear flag
				// leaves the mail controls unchanged.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Single key, one pause, then finished.
	/// </summary>
	private sealed class Mail0240Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public Mail0240Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		//
		// Methods
		//
		public bool MoveNext()
		{
			uint num = (uint)this.state;
			this.state = -1;
			switch (num) 
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S2_0240");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

#if false // Left out of the build: the R2_MAIL_25 routine's iterator shell, a second copy without steps of TK_Coming() in RSPScript.RoomObjects.cs.
	private sealed partial class R2Mail25Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		/// <summary>
		/// This type keeps its step number in state and its yielded value in current. The generic Current
		/// returns current.
		/// </summary>
		internal object current;

		//
		// Constructors
		//
		public R2Mail25Iterator()
		{
		}

		//
		// Properties
		//
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.current;
			}
		}
	}
#endif
}
