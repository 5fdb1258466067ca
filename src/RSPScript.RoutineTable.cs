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
		return new RSPScript.adr ();
	}

	[System.Diagnostics.DebuggerHidden]
	public IEnumerator R2_TEL_SE2()
	{
		// The enumerator is a distinct instance from the one R2_TEL_SE returns, so running both
		// does not share step positions.
		return new RSPScript.ads ();
	}

	// The other routines that Awake registers, each standing under another name below or in the
	// other RSPScript files.
	public IEnumerator DEBUG () { return new zz (); }
	public IEnumerator R2_START () { return RSPsetup3 (); }
	public IEnumerator R2_SCENE1_1 () { return TK_TimeSkipB (); }
	public IEnumerator R2_SCENE1_1_2 () { return func_0 (); }
	public IEnumerator R2_SCENE1_2 () { return func_1 (); }
	public IEnumerator R2_START2 () { return RSP_BACK2 (); }
	public IEnumerator R2_SCENE2_1 () { return func_2 (); }
	public IEnumerator R2_SCENE2_1_2 () { return func_3 (); }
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
	public IEnumerator R2_MAIL_01 () { return new aaa (); }
	public IEnumerator R2_MAIL_02 () { return new aab (); }
	public IEnumerator R2_MAIL_03 () { return new aac (); }
	public IEnumerator R2_MAIL_04 () { return new aad (); }
	public IEnumerator R2_MAIL_05 () { return new aae (); }
	public IEnumerator R2_MAIL_06 () { return new aaf (); }
	public IEnumerator R2_MAIL_07 () { return new aag (); }
	public IEnumerator R2_MAIL_08 () { return new aah (); }
	public IEnumerator R2_MAIL_09 () { return new aai (); }
	public IEnumerator R2_MAIL_10 () { return new aaj (); }
	public IEnumerator R2_MAIL_11 () { return new aak (); }
	public IEnumerator R2_MAIL_12 () { return new aal (); }
	public IEnumerator R2_MAIL_13 () { return new aam (); }
	public IEnumerator R2_MAIL_14 () { return new aan (); }
	public IEnumerator R2_MAIL_15 () { return new aao (); }
	public IEnumerator R2_MAIL_16 () { return new aap (); }
	public IEnumerator R2_MAIL_17 () { return new aaq (); }
	public IEnumerator R2_MAIL_18 () { return new aar (); }
	public IEnumerator R2_MAIL_19 () { return new aas (); }
	public IEnumerator R2_MAIL_20 () { return new aat (); }
	public IEnumerator R2_MAIL_21 () { return new aau (); }
	public IEnumerator R2_MAIL_22 () { return new aav (); }
	public IEnumerator R2_MAIL_23 () { return new aaw (); }
	public IEnumerator R2_MAIL_24 () { return new aax (); }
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

	// The iterators that R2_TEL_SE and R2_TEL_SE2 build. adr runs, on the chapter's script, the
	// telephone ring (RSP_TK_TEL_RING_ON, which rings until flag TEL_SE_FLAG is set); the steps of
	// ads stand in no file, so it ends at once.
	private sealed class adr : IEnumerator
	{
		private readonly IEnumerator routine = FindObjectOfType<RSPScript> ().RSP_TK_TEL_RING_ON ();

		public object Current { get { return routine.Current; } }

		public bool MoveNext () { return routine.MoveNext (); }

		public void Reset () { throw new NotSupportedException (); }
	}

	private sealed class ads : IEnumerator
	{
		public object Current { get { return null; } }

		public bool MoveNext () { return false; }

		public void Reset () { throw new NotSupportedException (); }
	}

	//
	// Nested Types
	//
	private sealed class zz : IEnumerator, IDisposable, IEnumerator<object>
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
		public zz()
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
	private sealed class aaa : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aaa()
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
	private sealed class aab : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aab()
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
	private sealed class aac : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aac()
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
	/// Single key, same shape as aab: one pause, then finished.
	/// </summary>
	private sealed class aad : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aad()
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
	private sealed class aae : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aae()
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
	private sealed class aaf : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aaf()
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
	/// Same shape as aae: two keys, then an empty frame, ending on the fourth MoveNext.
	/// </summary>
	private sealed class aag : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aag()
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
	private sealed class aah : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aah()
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
	private sealed class aai : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aai()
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
	private sealed class aaj : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aaj()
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
	private sealed class aak : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aak()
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
	private sealed class aal : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aal()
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
	/// Same shape as aac: the flag 0 check comes one frame after the key is spoken.
	/// </summary>
	private sealed class aam : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aam()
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
	private sealed class aan : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aan()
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
	private sealed class aao : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aao()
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
	private sealed class aap : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aap()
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
	private sealed class aaq : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aaq()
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
	private sealed class aar : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aar()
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
				// between them here. In aaa, separate keys get separate steps.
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
	private sealed class aas : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aas()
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
	private sealed class aat : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aat()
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
	private sealed class aau : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aau()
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
	/// Same shape as aar: a key with one follow-up in one call, then the flag 0 check on the
	/// following step.
	/// </summary>
	private sealed class aav : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aav()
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
	private sealed class aaw : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aaw()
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
	private sealed class aax : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int state;

		internal object current;

		//
		// Constructors
		//
		public aax()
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
	private sealed partial class aay : IEnumerator, IDisposable, IEnumerator<object>
	{
		//
		// Fields
		//
		internal int dwe;

		/// <summary>
		/// This type keeps its step number in dwe and its yielded value in dwf. The generic Current
		/// returns dwf.
		/// </summary>
		internal object dwf;

		//
		// Constructors
		//
		public aay()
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
				return this.dwf;
			}
		}
	}
#endif
}
