/*
 * Turns each chapter routine name into an IEnumerator that a caller steps through with MoveNext,
 * one step per call. The R1_SMAIL_03 to R1_TUTO_2 routines build StepIterator subclasses. At
 * construction these look up the scene's RDEScript with FindObjectOfType, then pass every MoveNext
 * and Current to one of that script's routine methods. Other routines forward straight to a method
 * of this instance, or build iterator classes; the ones defined here are small state machines that
 * run one step per MoveNext, yield null and end with false. Every routine call builds a fresh
 * iterator, and none of the iterator types defined here supports Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Returns a new R1Smail03Iterator on every call, so two calls give two independent runs of
	/// UserFunc5. The target script is looked up here, inside the iterator's constructor, not on
	/// the first MoveNext.
	/// </summary>
	public IEnumerator R1_SMAIL_03()
	{
		RDEScript.R1Smail03Iterator iterator = new RDEScript.R1Smail03Iterator();
		return iterator;
	}

	/// <summary>
	/// R1_SMAIL_04 runs UserFunc6. Each SMAIL number here is two below its UserFunc number, from 03
	/// to UserFunc5 through 11 to UserFunc13.
	/// </summary>
	public IEnumerator R1_SMAIL_04()
	{
		RDEScript.R1Smail04Iterator iterator = new RDEScript.R1Smail04Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_05()
	{
		RDEScript.R1Smail05Iterator iterator = new RDEScript.R1Smail05Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_06()
	{
		RDEScript.R1Smail06Iterator iterator = new RDEScript.R1Smail06Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_07()
	{
		RDEScript.R1Smail07Iterator iterator = new RDEScript.R1Smail07Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_08()
	{
		RDEScript.R1Smail08Iterator iterator = new RDEScript.R1Smail08Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_09()
	{
		RDEScript.R1Smail09Iterator iterator = new RDEScript.R1Smail09Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_10()
	{
		RDEScript.R1Smail10Iterator iterator = new RDEScript.R1Smail10Iterator();
		return iterator;
	}

	public IEnumerator R1_SMAIL_11()
	{
		RDEScript.R1Smail11Iterator iterator = new RDEScript.R1Smail11Iterator();
		return iterator;
	}

	/// <summary>
	/// R1_START2 to R1_START4 run ExecFunc0 to ExecFunc2, so each START number is two above the
	/// ExecFunc it reaches.
	/// </summary>
	public IEnumerator R1_START2()
	{
		RDEScript.R1Start2Iterator iterator = new RDEScript.R1Start2Iterator();
		return iterator;
	}

	public IEnumerator R1_START3()
	{
		RDEScript.R1Start3Iterator iterator = new RDEScript.R1Start3Iterator();
		return iterator;
	}

	public IEnumerator R1_START4()
	{
		RDEScript.R1Start4Iterator iterator = new RDEScript.R1Start4Iterator();
		return iterator;
	}

	/// <summary>
	/// R1_START5 to R1_START9 run BILL_ANIME, BILL_ANIME2, AYA_ANIME2, MINA_ANIME2 and KUMI_ANIME2
	/// in that order, each on the script that FindObjectOfType returns.
	/// </summary>
	public IEnumerator R1_START5()
	{
		RDEScript.R1Start5Iterator iterator = new RDEScript.R1Start5Iterator();
		return iterator;
	}

	public IEnumerator R1_START6()
	{
		RDEScript.R1Start6Iterator iterator = new RDEScript.R1Start6Iterator();
		return iterator;
	}

	public IEnumerator R1_START7()
	{
		RDEScript.R1Start7Iterator iterator = new RDEScript.R1Start7Iterator();
		return iterator;
	}

	public IEnumerator R1_START8()
	{
		RDEScript.R1Start8Iterator iterator = new RDEScript.R1Start8Iterator();
		return iterator;
	}

	public IEnumerator R1_START9()
	{
		RDEScript.R1Start9Iterator iterator = new RDEScript.R1Start9Iterator();
		return iterator;
	}

	/// <summary>
	/// The three R1_TUTO routines run EnterChapter, RepeatChapter and TutorialEvent, in that order
	/// of suffix.
	/// </summary>
	public IEnumerator R1_TUTO()
	{
		RDEScript.R1TutoIterator iterator = new RDEScript.R1TutoIterator();
		return iterator;
	}

	public IEnumerator R1_TUTO_1()
	{
		RDEScript.R1Tuto1Iterator iterator = new RDEScript.R1Tuto1Iterator();
		return iterator;
	}

	public IEnumerator R1_TUTO_2()
	{
		RDEScript.R1Tuto2Iterator iterator = new RDEScript.R1Tuto2Iterator();
		return iterator;
	}

	// The other routines that Awake registers, each standing under another name below or in the
	// other RDEScript files.
	public IEnumerator DEBUG() { return new FadeInExecIterator(); }
	/// <summary>
	/// This routine and the others that return a method call hand back that method's own iterator,
	/// called on this instance. There is no lookup and no wrapper, so they run on the object the
	/// routine was called on even if the scene holds more than one RDEScript.
	/// </summary>
	public IEnumerator R1_SCENE1_3() { return S01T040(); }
	public IEnumerator R1_SCENE1_4() { return S01T050(); }
	/// <summary>
	/// R1_SCENE1_5 to R1_SCENE2_2_2 run Script_01 to Script_05 in order, so the 2_2_2 routine
	/// reaches the fifth Script_ method.
	/// </summary>
	public IEnumerator R1_SCENE1_5() { return Script_01(); }
	public IEnumerator R1_SCENE1_6() { return Script_02(); }
	public IEnumerator R1_SCENE2_1() { return Script_03(); }
	public IEnumerator R1_SCENE2_2() { return Script_04(); }
	public IEnumerator R1_SCENE2_2_2() { return Script_05(); }
	public IEnumerator R1_SCENE2_3() { return S01T120(); }
	public IEnumerator R1_SCENE2_4() { return S01T170(); }
	public IEnumerator R1_SCENE3_1() { return S01T180(); }
	public IEnumerator R1_SCENE3_2() { return S01T200(); }
	public IEnumerator R1_SCENE3_3() { return S01T210(); }
	/// <summary>
	/// Start is also a method Unity calls on its own when the component starts, and Unity runs an
	/// IEnumerator Start as a coroutine. Calling it through this routine therefore gives a second,
	/// separate run of the same steps.
	/// </summary>
	public IEnumerator R1_SCENE3_4() { return Start(); }
	public IEnumerator R1_SCENE4_1() { return TYfoonScene(); }
	public IEnumerator R1_SCENE4_1_2() { return WakeUpScene(); }
	public IEnumerator R1_SCENE4_2() { return BarbaDenhaus(); }
	public IEnumerator R1_SCENE5_1() { return TKOScene(); }
	public IEnumerator R1_SCENE5_1_2() { return RINC_U_XBG_LOOP(); }
	public IEnumerator R1_SCENE5_2() { return RINC_U_CAR_LOOP(); }
	public IEnumerator R1_SCENE5_3() { return RINC_U_TKO_ROOM(); }
	public IEnumerator R1_SCENE5_4() { return RINC_U_VAVI_BABY(); }
	public IEnumerator R1_SCENE5_5() { return _DemoPlay(); }
	public IEnumerator R1_SCENE5_5_2() { return PlayRoomSequence(); }
	/// <summary>
	/// Scenes 6_1 through 8_1 run the RDE_U_ methods in ascending order from RDE_U_60 to RDE_U_100,
	/// with RDE_U_65 and RDE_U_90_1 under the _2 suffixed routines.
	/// </summary>
	public IEnumerator R1_SCENE6_1() { return RDE_U_60(); }
	public IEnumerator R1_SCENE6_1_2() { return RDE_U_65(); }
	public IEnumerator R1_SCENE6_2() { return RDE_U_70(); }
	public IEnumerator R1_SCENE6_3() { return RDE_U_80(); }
	public IEnumerator R1_SCENE7_1() { return RDE_U_90(); }
	public IEnumerator R1_SCENE7_1_2() { return RDE_U_90_1(); }
	public IEnumerator R1_SCENE8_1() { return RDE_U_100(); }
	/// <summary>
	/// R1_SCENE8_1_2 runs Exec480, while scenes 8_2, 8_3 and 9_1 run Exec82, Exec83 and Exec91.
	/// </summary>
	public IEnumerator R1_SCENE8_1_2() { return Exec480(); }
	public IEnumerator R1_SCENE8_2() { return Exec82(); }
	public IEnumerator R1_SCENE8_3() { return Exec83(); }
	public IEnumerator R1_SCENE9_1() { return Exec91(); }
	/// <summary>
	/// R1_SCENE9_1_2 to R1_SCENE9_1_4, then R1_SMAIL_01 and R1_SMAIL_02, take UserFunc0 to
	/// UserFunc4 in order. The wrapped SMAIL routines above carry that count on from UserFunc5.
	/// </summary>
	public IEnumerator R1_SCENE9_1_2() { return UserFunc0(); }
	public IEnumerator R1_SCENE9_1_3() { return UserFunc1(); }
	public IEnumerator R1_SCENE9_1_4() { return UserFunc2(); }
	public IEnumerator R1_SMAIL_01() { return UserFunc3(); }
	public IEnumerator R1_SMAIL_02() { return UserFunc4(); }
	/// <summary>
	/// Each mail routine builds a state machine whose state field starts at zero by default, so its
	/// first MoveNext runs step 0.
	/// </summary>
	public IEnumerator R1_MAIL_00() { return new Mail0000Iterator(); }
	public IEnumerator R1_MAIL_01() { return new Mail0010Iterator(); }
	public IEnumerator R1_MAIL_02() { return new Mail0020Iterator(); }
	public IEnumerator R1_MAIL_03() { return new Mail0030Iterator(); }
	public IEnumerator R1_MAIL_04() { return new Mail0040Iterator(); }
	public IEnumerator R1_MAIL_05() { return new Mail0050Iterator(); }
	public IEnumerator R1_MAIL_06() { return new Mail0060Iterator(); }
	/// <summary>
	/// R1_MAIL_06_2 picks Mail0063Iterator, whose keys MAIL_S1_0063 and 0064 follow the 0060 to
	/// 0062 keys spoken by Mail0060Iterator.
	/// </summary>
	public IEnumerator R1_MAIL_06_2() { return new Mail0063Iterator(); }
	public IEnumerator R1_MAIL_07() { return new Mail0070Iterator(); }
	public IEnumerator R1_MAIL_08() { return new Mail0080Iterator(); }
	public IEnumerator R1_MAIL_08_2() { return new Mail0081Iterator(); }
	public IEnumerator R1_MAIL_08_5() { return new Mail0085Iterator(); }
	public IEnumerator R1_MAIL_09() { return new Mail0090Iterator(); }
	public IEnumerator R1_MAIL_0B() { return new Mail000BIterator(); }
	public IEnumerator R1_MAIL_0C() { return new Mail000CIterator(); }
	public IEnumerator R1_MAIL_10() { return new Mail0100Iterator(); }
	public IEnumerator R1_MAIL_11() { return new Mail0110Iterator(); }
	public IEnumerator R1_MAIL_12() { return new Mail0120Iterator(); }
	public IEnumerator R1_MAIL_13() { return new Mail0130Iterator(); }
	public IEnumerator R1_MAIL_15() { return new Mail0150Iterator(); }
	public IEnumerator R1_MAIL_16() { return new Mail0160Iterator(); }
	public IEnumerator R1_MAIL_17() { return new Mail0170Iterator(); }
	public IEnumerator R1_MAIL_18() { return new Mail0180Iterator(); }
	public IEnumerator R1_MAIL_20() { return new Mail0200Iterator(); }
	public IEnumerator R1_MAIL_21() { return new Mail0210Iterator(); }
	public IEnumerator R1_MAIL_22() { return new Mail0220Iterator(); }
	public IEnumerator R1_MAIL_23() { return new Mail0230Iterator(); }
	public IEnumerator R1_MAIL_24() { return new Mail0240Iterator(); }
	public IEnumerator R1_MAIL_24_5() { return new Mail0245Iterator(); }
	public IEnumerator R1_MAIL_25() { return new Mail0250Iterator(); }
	public IEnumerator R1_MAIL_26() { return new Mail0260Iterator(); }
	public IEnumerator R1_MAIL_27() { return new Mail0270Iterator(); }
	public IEnumerator R1_MAIL_28() { return new Mail0280Iterator(); }
	public IEnumerator R1_MAIL_29() { return new Mail0290Iterator(); }
	public IEnumerator R1_MAIL_32() { return new Mail0320Iterator(); }
	public IEnumerator R1_MAIL_33() { return new Mail0330Iterator(); }
	public IEnumerator R1_MAIL_34() { return new Mail0340Iterator(); }
	public IEnumerator R1_MAIL_35() { return new Mail0350Iterator(); }
	public IEnumerator R1_MAIL_36() { return new Mail0360Iterator(); }
	public IEnumerator R1_MAIL_37() { return new Mail0370Iterator(); }
	public IEnumerator R1_MAIL_38() { return new Mail0380Iterator(); }
	/// <summary>
	/// Builds Chat0010Iterator the same way the mail routines build theirs.
	/// </summary>
	public IEnumerator R1_CHAT_01() { return new Chat0010Iterator(); }
	/// <summary>
	/// The remaining routines forward to the TK_ methods of this instance, like the scene routines
	/// do.
	/// </summary>
	public IEnumerator R1_COMPUTER() { return TK_Computer(); }
	public IEnumerator R1_COM_MANU() { return TK_MailOpen(); }
	public IEnumerator R1_LOAD() { return TK_RoomLoad(); }
	public IEnumerator R1_SUISOU() { return TK_Suisou(); }
	public IEnumerator R1_TELEPHONE() { return TK_Telephone(); }
	public IEnumerator R1_WINDOW() { return TK_Window(); }

	// The iterators that the routines above build: each runs, on the chapter's script, the steps of
	// the routine that stands under another name in the RDEScript files.
	private class StepIterator : IEnumerator
	{
		/// <summary>
		/// Holds the iterator returned by the chosen routine method. It is made once, in the
		/// constructor, and every Current and MoveNext call goes straight to it. The wrapper adds
		/// no steps and ends when that routine ends.
		/// </summary>
		private readonly IEnumerator routine;

		/// <summary>
		/// FindObjectOfType is the UnityEngine.Object static inherited through MonoBehaviour, so
		/// this nested class can call it. It returns an active RDEScript, which need not be the
		/// instance whose routine was called. If none is active it returns null, and the delegate's
		/// call on s then throws NullReferenceException here, at construction.
		/// </summary>
		protected StepIterator(Func<RDEScript, IEnumerator> steps)
		{
			routine = steps(FindObjectOfType<RDEScript>());
		}

		/// <summary>
		/// Has meaning only after MoveNext has returned true; it reports whatever the wrapped
		/// routine last yielded.
		/// </summary>
		public object Current
		{
			get { return routine.Current; }
		}

		public bool MoveNext()
		{
			return routine.MoveNext();
		}

		/// <summary>
		/// The wrapped routine can't be rewound. To run it again, call the R1_ routine again for a
		/// fresh wrapper.
		/// </summary>
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Each sealed subclass only fixes which method the base constructor calls. For example,
	/// R1_SMAIL_03 builds this one, which runs UserFunc5 on the found script.
	/// </summary>
	private sealed class R1Smail03Iterator : StepIterator { public R1Smail03Iterator() : base(s => s.UserFunc5()) { } }
	private sealed class R1Smail04Iterator : StepIterator { public R1Smail04Iterator() : base(s => s.UserFunc6()) { } }
	private sealed class R1Smail05Iterator : StepIterator { public R1Smail05Iterator() : base(s => s.UserFunc7()) { } }
	private sealed class R1Smail06Iterator : StepIterator { public R1Smail06Iterator() : base(s => s.UserFunc8()) { } }
	private sealed class R1Smail07Iterator : StepIterator { public R1Smail07Iterator() : base(s => s.UserFunc9()) { } }
	private sealed class R1Smail08Iterator : StepIterator { public R1Smail08Iterator() : base(s => s.UserFunc10()) { } }
	private sealed class R1Smail09Iterator : StepIterator { public R1Smail09Iterator() : base(s => s.UserFunc11()) { } }
	private sealed class R1Smail10Iterator : StepIterator { public R1Smail10Iterator() : base(s => s.UserFunc12()) { } }
	private sealed class R1Smail11Iterator : StepIterator { public R1Smail11Iterator() : base(s => s.UserFunc13()) { } }
	/// <summary>
	/// ExecFunc0 is called on the RDEScript instance s. This is a different call from the static
	/// ScriptManager.ExecFunc that FadeInExecIterator makes.
	/// </summary>
	private sealed class R1Start2Iterator : StepIterator { public R1Start2Iterator() : base(s => s.ExecFunc0()) { } }
	private sealed class R1Start3Iterator : StepIterator { public R1Start3Iterator() : base(s => s.ExecFunc1()) { } }
	private sealed class R1Start4Iterator : StepIterator { public R1Start4Iterator() : base(s => s.ExecFunc2()) { } }
	private sealed class R1Start5Iterator : StepIterator { public R1Start5Iterator() : base(s => s.BILL_ANIME()) { } }
	private sealed class R1Start6Iterator : StepIterator { public R1Start6Iterator() : base(s => s.BILL_ANIME2()) { } }
	private sealed class R1Start7Iterator : StepIterator { public R1Start7Iterator() : base(s => s.AYA_ANIME2()) { } }
	private sealed class R1Start8Iterator : StepIterator { public R1Start8Iterator() : base(s => s.MINA_ANIME2()) { } }
	private sealed class R1Start9Iterator : StepIterator { public R1Start9Iterator() : base(s => s.KUMI_ANIME2()) { } }
	private sealed class R1TutoIterator : StepIterator { public R1TutoIterator() : base(s => s.EnterChapter()) { } }
	private sealed class R1Tuto1Iterator : StepIterator { public R1Tuto1Iterator() : base(s => s.RepeatChapter()) { } }
	private sealed class R1Tuto2Iterator : StepIterator { public R1Tuto2Iterator() : base(s => s.TutorialEvent()) { } }

	/// <summary>
	/// Runs the DEBUG routine as two steps, a screen fade-in and then ScriptManager.ExecFunc(26),
	/// with a yield after each.
	/// </summary>
	private sealed class FadeInExecIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The next step to run: 0 for a fresh iterator, 1 and 2 after each yield, and -1 once
		/// finished, after Dispose, or while a step is running.
		/// </summary>
		internal int state;

		/// <summary>
		/// Every step sets this to null, so the caller receives null from each yield and only the
		/// timing of MoveNext calls matters.
		/// </summary>
		internal object current;

		/// <summary>
		/// The generic and non-generic Current views both return the same field, so callers of
		/// either interface see the same value.
		/// </summary>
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

		public bool MoveNext()
		{
			// The cast to uint turns -1 into a value that no case matches. A finished or disposed
			// iterator therefore falls through to return false on every later call.
			uint step = (uint)this.state;
			// The state is marked finished before the step runs. A step that throws then leaves
			// the iterator ended instead of repeating that step on the next MoveNext.
			this.state = -1;
			switch (step)
			{
			case 0u:
				// Yielding after the fade-in makes ExecFunc(26) wait for the next MoveNext. Under
				// Unity's coroutine runner a null yield resumes one frame later.
				SystemWindowManager.ScreenFadeIn();
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				ScriptManager.ExecFunc(26);
				this.current = null;
				this.state = 2;
				return true;
			// The third call only marks the end, so a full run is two true results and then false.
			case 2u:
				this.state = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// No resources are held, so Dispose just sets the finished state, and later MoveNext
			// calls return false.
			this.state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Speaks MAIL_S1_0000 with one further key. On the next MoveNext it calls
	/// RMailWindowManager.SetIsTuto(false), and if flag 0 is set it also calls
	/// DesktopManager.RMailOperateEnableB.
	/// </summary>
	private sealed class Mail0000Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				// Speak takes the first key plus an array of further keys. The yield right after
				// lets the caller run before the next step.
				MessageWindowManager.Speak("MAIL_S1_0000", new string[]
				{
					"MAIL_S1_0001"
				});
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// SetIsTuto(false) runs on every pass through this step, before the flag check and
				// whether or not flag 0 is set.
				RMailWindowManager.SetIsTuto(false);
				// Flag 0 is read on the second MoveNext, not when the iterator is built, so a flag
				// set between the two calls still leads to RMailOperateEnableB.
				if (FlagManager.GetFlag(0))
				{
					DesktopManager.RMailOperateEnableB();
				}
				this.current = null;
				this.state = 2;
				// A full run gives two true results, and the third call returns false.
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
	/// Has the same two steps as Mail0000Iterator but no SetIsTuto call: it speaks MAIL_S1_0010
	/// with MAIL_S1_0011, then calls RMailOperateEnableB only if flag 0 is set.
	/// </summary>
	private sealed class Mail0010Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0010", new string[]
				{
					"MAIL_S1_0011"
				});
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				// When flag 0 is clear the step still yields, so the run length is the same either
				// way: two true results, then false.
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
	/// Works like Mail0010Iterator, but Speak receives only the single key MAIL_S1_0020 with no
	/// array of further keys.
	/// </summary>
	private sealed class Mail0020Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0020");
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
	/// Has one step, which speaks MAIL_S1_0030 and yields; the first MoveNext returns true and the
	/// second returns false.
	/// </summary>
	private sealed class Mail0030Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0030");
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
	/// Speaks four keys, MAIL_S1_0040 to 0043, one per MoveNext, then yields once more with no
	/// action before ending.
	/// </summary>
	private sealed class Mail0040Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0040");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0041");
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				MessageWindowManager.Speak("MAIL_S1_0042");
				this.current = null;
				this.state = 3;
				return true;
			case 3u:
				MessageWindowManager.Speak("MAIL_S1_0043");
				this.current = null;
				this.state = 4;
				return true;
			// This empty step adds one more yield after the last Speak. A full run is five true
			// results, four speaks plus this one, and then a sixth call returning false.
			case 4u:
				this.current = null;
				this.state = 5;
				return true;
			case 5u:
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
	/// Speaks MAIL_S1_0050 once and then ends, the same one-step shape as Mail0030Iterator.
	/// </summary>
	private sealed class Mail0050Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0050");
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
	/// Speaks MAIL_S1_0060, 0061 and 0062 on three successive MoveNext calls. Unlike
	/// Mail0040Iterator it has no extra empty yield, so the fourth call returns false.
	/// </summary>
	private sealed class Mail0060Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0060");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0061");
				this.current = null;
				this.state = 2;
				return true;
			case 2u:
				MessageWindowManager.Speak("MAIL_S1_0062");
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
	/// Speaks MAIL_S1_0063 and 0064, then yields once with no action. A full run is three true
	/// results and then false.
	/// </summary>
	private sealed class Mail0063Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0063");
				this.current = null;
				this.state = 1;
				return true;
			case 1u:
				MessageWindowManager.Speak("MAIL_S1_0064");
				this.current = null;
				this.state = 2;
				return true;
			// This empty step delays the end by one MoveNext after the second Speak.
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
	/// Has one Speak step, like Mail0050Iterator.
	/// </summary>
	private sealed class Mail0070Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0070");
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
	/// Speaks MAIL_S1_0080 alone, then calls RMailOperateEnableB when flag 0 is set, following
	/// Mail0020Iterator's shape.
	/// </summary>
	private sealed class Mail0080Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0080");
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
	/// Works like Mail0010Iterator, but Speak gets two further keys, MAIL_S1_0082 and 0083, after
	/// MAIL_S1_0081.
	/// </summary>
	private sealed class Mail0081Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0081", new string[]
				{
					"MAIL_S1_0082",
					"MAIL_S1_0083"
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
	/// Has the same shape as Mail0081Iterator, with keys MAIL_S1_0085 to 0087.
	/// </summary>
	private sealed class Mail0085Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0085", new string[]
				{
					"MAIL_S1_0086",
					"MAIL_S1_0087"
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
	/// Has one Speak step, MAIL_S1_0090, and then ends.
	/// </summary>
	private sealed class Mail0090Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0090");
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
	/// Has the same one-step shape, speaking MAIL_S1_000B.
	/// </summary>
	private sealed class Mail000BIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_000B");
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
	/// Has the same one-step shape, speaking MAIL_S1_000C.
	/// </summary>
	private sealed class Mail000CIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_000C");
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
	/// Has the same one-step shape, speaking MAIL_S1_0100.
	/// </summary>
	private sealed class Mail0100Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0100");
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
	/// Speaks MAIL_S1_0110, then on the next MoveNext calls RMailOperateEnableB if flag 0 is set.
	/// </summary>
	private sealed class Mail0110Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0110");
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
	/// Mail0120Iterator, Mail0130Iterator and Mail0150Iterator share the one-step shape: one Speak,
	/// one true result, then false.
	/// </summary>
	private sealed class Mail0120Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0120");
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

	private sealed class Mail0130Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0130");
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

	private sealed class Mail0150Iterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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

		public bool MoveNext()
		{
			uint step = (uint)this.state;
			this.state = -1;
			switch (step)
			{
			case 0u:
				MessageWindowManager.Speak("MAIL_S1_0150");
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

	private sealed partial class NextStepIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int state;

		internal object current;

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
	}

	// NextStepIterator's steps stand in no file, so it ends at once; nothing in the chapter builds one.
	private sealed partial class NextStepIterator
	{
		public bool MoveNext()
		{
			// Setting -1 leaves the iterator in the same finished state that Dispose sets.
			this.state = -1;
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.state = -1;
		}

		/// <summary>
		/// Like the other iterators here, Reset throws NotSupportedException rather than rewinding.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
