/*
 * Runs desktop-style windows inside two film windows, one hosting a desktop prefab and one hosting
 * RMail, TMail, memo or chat content, plus separate hanabi, virus and melt effect objects. Each
 * public static entry point starts a coroutine on the single Instance. Most coroutines take a
 * script block with ScriptManager.SetBlock(true) and release it with the returned id when the
 * sequence ends. Between steps they poll other managers' window states once per frame. The
 * double-click flows run in a fixed order: desktop lock-on, open the content window, close the
 * desktop, close the content, then restore the window layout.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class DesktopManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Every static member reads it, so none of them may be called before this
	/// component's Awake has run.
	/// </summary>
	public static DesktopManager Instance;

	[SerializeField]
	public FilmWindowBase window;
	[SerializeField]
	public FilmWindowBase mailWindow;
	[SerializeField]
	private GameObject deskTopWindowPrefab;
	[SerializeField]
	private GameObject RMailPrefab;
	[SerializeField]
	private GameObject TMailPrefab;
	[SerializeField]
	private GameObject MemoPrefab;
	[SerializeField]
	private GameObject ChatPrefab;

	[SerializeField]
	private GameObject virusPrefab;

	[SerializeField]
	private GameObject hanabiPrefab;
	[SerializeField]
	private GameObject meltPrefab;



	[SerializeField]
	private GameObject windowRoot;

	/// <summary>
	/// The desktop prefab instance, created in DesktopOpenB and destroyed by DesktopClose once the
	/// desktop window reports Closed.
	/// </summary>
	private GameObject winowObj;

	/// <summary>
	/// The current content instance under mailWindow's mask. Each *Open coroutine assigns it and
	/// the matching close or disable destroys it.
	/// </summary>
	private GameObject mailObj;


	/// <summary>
	/// Shared by the hanabi, virus and melt objects. Each Task/Create method assigns it, and each
	/// Destroy method destroys whatever it currently holds.
	/// </summary>
	private GameObject virusObj;

	public enum State
	{
		Started,
		Closed
	}


	/// <summary>
	/// Auto display flag passed to RMailWindowManager each time an RMail window is created.
	/// </summary>
	private bool rmailAutoVisoble = false;
	/// <summary>
	/// Pending received-RMail count. It is handed to RMailWindowManager.SetReceiveNum when the list
	/// is shown or renewed, then reset to 0.
	/// </summary>
	private int rmailReceiveNum = 0;

	/// <summary>
	/// Started when a TMail, memo or chat double-click flow begins and Closed when it finishes.
	/// Callers read it through GetMailerState.
	/// </summary>
	private State mailState;
	/// <summary>
	/// Set by the script-event step. The memo and chat flows poll it to know when that step is
	/// over.
	/// </summary>
	private State memoChatState;


	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}





	/// <summary>
	/// Returns at once with null. The desktop window is built on later frames by the coroutine.
	/// </summary>
	public static object OpenB()
	{
		Instance.StartCoroutine(Instance.DesktopOpenB());
		return null;
	}

	IEnumerator DesktopOpenB()
	{
		// The id returned here must be passed back to SetBlock(false, id) to release this
		// particular block.
		int blk = ScriptManager.SetBlock(true);

		winowObj = Instantiate(deskTopWindowPrefab);
		winowObj.transform.SetParent(window.GetMaskObject().transform);
		// SetParent keeps world position by default, so local position and scale are reset to put
		// the instance at the mask origin at unit scale.
		winowObj.transform.localPosition = new Vector3(0, 0, 0);
		winowObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		yield return null;

		ScriptManager.SetBlock(false, blk);
	}

	public static void Close()
	{
		Instance.StartCoroutine(Instance.DesktopClose());
	}

	/// <summary>
	/// Takes no block. It requests the close, then destroys winowObj only after
	/// DesktopWindowManager reports Closed, so the content stays alive while the window animates
	/// shut.
	/// </summary>
	IEnumerator DesktopClose()
	{
		DesktopWindowManager.CloseB();
		while (true)
		{
			if (DesktopWindowManager.GetWindowState() == DesktopWindowManager.State.Closed)
			{
				Destroy(winowObj);
				yield return null;
				yield break;
			}

			yield return null;
		}
	}

	IEnumerator RMailOpen()
	{
		int blk = ScriptManager.SetBlock(true);

		mailObj = Instantiate(RMailPrefab);
		mailObj.transform.SetParent(mailWindow.GetMaskObject().transform);
		mailObj.transform.localPosition = new Vector3(0, 0, 0);
		mailObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// The flag is pushed before the one-frame wait and Init, so the new window starts with the
		// remembered setting.
		RMailWindowManager.SetAutoDispFlag(rmailAutoVisoble);

		yield return null;

		RMailWindowManager.Init();
		// With order UL and both windows set to FREE, ReAlloc lays out the desktop window. One
		// frame later the mail window takes that window's XY.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		FilmWindowManager.ReAlloc();

		yield return null;

		float x = window.GetWindowXY().x;
		float y = window.GetWindowXY().y;
		mailWindow._SetXY(x, y);
		RMailWindowManager.OpenB();

		// The block is held until the RMail window reports WINDOW_OPENED, plus one extra frame.
		while (true)
		{
			if (RMailWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				break;
			}
			yield return null;
		}

		yield return null;

		ScriptManager.SetBlock(false, blk);

		yield return null;
	}

	public static void RMailCloseB()
	{
		SilverLockonManager.Hide();
		Instance.StartCoroutine(Instance._RMailCloseB());
	}

	IEnumerator _RMailCloseB()
	{
		int blk = ScriptManager.SetBlock(true);

		// This passes the stored flag to itself. The stored value stays the same, and
		// RMailWindowManager is told only when the flag is true.
		DesktopManager.SetRMailAutoDispFlag(rmailAutoVisoble);
		RMailWindowManager.CloseB();

		while (true)
		{
			if (RMailWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				Destroy(mailObj);
				// The mail window's alloc position goes back to LU only after the content is
				// destroyed.
				mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

				ScriptManager.SetBlock(false, blk);

				yield return null;
				yield break;
			}

			yield return null;
		}	
	}


	public static object RMailDblClickB()
	{
		Instance.StartCoroutine(Instance._RMailDblClickB());
		return null;
	}
	IEnumerator _RMailDblClickB()
	{
		int blk = ScriptManager.SetBlock(true);

		// Desktop control is switched off before the desktop double-click animation starts.
		DesktopWindowManager.SetIsControl(false);

		yield return null;

		// Index 0 selects the RMail icon here. The other flows use 1 for TMail, 2 for memo and 4
		// for chat, with the same index passed to SelectedActive.
		DesktopWindowManager.DblClickB(0);

		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				DesktopWindowManager.SelectedActive(0);

				// Waits 1.5 s after the lock-on rectangle is drawn, then hides it and opens the
				// mail.
				yield return new WaitForSeconds(1.5f);
				break;
			}
			yield return null;
		}

		SilverLockonManager.Hide();
		// RMailOpen runs as its own coroutine with its own block. This coroutine keeps its outer
		// block and polls for the opened state.
		StartCoroutine(RMailOpen());

		while (true)
		{
			if (RMailWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				Debug.Log("*** DeskTop Opened ***");
				// The pending count is handed over once the window is open, then cleared so it is
				// not applied twice.
				RMailWindowManager.SetReceiveNum(rmailReceiveNum);
				rmailReceiveNum = 0;
				RMailWindowManager.SetTitle();
				break;
			}
			yield return null;
		}

		while (true)
		{
			// Once the list reaches End, the layout is recomputed and the last selection is set to
			// the top title index.
			if (RMailWindowManager.GetState() == RMailWindowManager.State.End)
			{
				Debug.Log("*** RMail Set Finish ***");
				FilmWindowManager.ReAlloc();
				RMailWindowManager.SetLastSelectIndex(RMailWindowManager.GetTopTitleIndex());
				break;
			}
			yield return null;
		}

		// Close starts DesktopClose. The loop below waits for Closed, then restores the
		// four-window order UL_DR_UR_DL.
		DesktopManager.Close();

		while (true)
		{
			if (DesktopWindowManager.GetWindowState() == DesktopWindowManager.State.Closed)
			{
				window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				FilmWindowManager.ReAlloc();

				ScriptManager.SetBlock(false, blk);
				yield break;
			}

			yield return null;
		}
	}

	public static void RMailItemRenew()
	{
		Instance.StartCoroutine(Instance._RMailItemRenew());
	}
	IEnumerator _RMailItemRenew()
	{
		// Reapplies the pending count and title list to an already open RMail window. The block is
		// held until the manager reaches End.
		int blk = ScriptManager.SetBlock(true);

		yield return null;

		RMailWindowManager.SetReceiveNum(rmailReceiveNum);
		rmailReceiveNum = 0;
		RMailWindowManager.SetTitle();

		yield return null;

		while (true)
		{
			if (RMailWindowManager.GetState() == RMailWindowManager.State.End)
			{
				ScriptManager.SetBlock(false, blk);
				yield return null;
				break;
			}
			yield return null;
		}
	}

	public static object RMailOperateEnableB()
	{
		// Returns early when RMail is already operating, so the enable coroutine is not started
		// twice. The coroutine belongs to RMailWindowManager but runs on this component.
		if (RMailWindowManager.GetIsOperate() == true)
		{
			return null;
		}
		Instance.StartCoroutine(RMailWindowManager.Instance._OperateEnableB());
		return null;
	}



	public static void RMailOperateDisable()
	{
		Instance.StartCoroutine(Instance._RMailOperateDisable());
	}
	IEnumerator _RMailOperateDisable()
	{
		// Clears the operate flag and destroys the content instance directly, without a close
		// animation or a script block.
		RMailWindowManager.SetIsOperate(false);

		Destroy(mailObj);

		yield return null;
	}



	public static void SetRMailAutoDispFlag(bool _visible)
	{
		// Forwards only when the previous stored value is true. Example: stored false, call true:
		// the manager is not told and true is stored. A later call with false tells the manager
		// false.
		if (Instance.rmailAutoVisoble == true )
		{
			RMailWindowManager.SetAutoDispFlag(_visible);
		}
		Instance.rmailAutoVisoble = _visible;
	}
	public static bool GetRMailAutoDispFlag()
	{
		return Instance.rmailAutoVisoble;
	}

	public static void SetReceiveRMailNum(int _num)
	{
		// A nonzero pending count is added through AddRMail before it is replaced. Example:
		// pending 2, call with 3 gives AddRMail(2) and pending 3. With pending 0 nothing is added.
		if (Instance.rmailReceiveNum != 0)
		{
			RMailWindowManager.AddRMail(Instance.rmailReceiveNum);
		}
		Instance.rmailReceiveNum = _num;
	}


	// ==============================================

	public static void TaskHanabi()
	{
		Instance.virusObj = (GameObject)Instantiate(Instance.hanabiPrefab, Vector3.zero, Quaternion.identity);
		Instance.virusObj.transform.SetParent(Instance.windowRoot.transform );
		// Placed 960 units below windowRoot's origin at unit scale.
		Instance.virusObj.transform.localPosition = new Vector3(0f, -960f,0f);
		Instance.virusObj.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public static bool GetHanabiState()
	{
		// Expects virusObj to hold the hanabi instance. After a virus or melt object has been
		// created, the reference points to that object instead.
		return Instance.virusObj.GetComponent<HanabiManager>().IsAlive();
	}

	public static void DestroyHanabi()
	{
		Destroy(Instance.virusObj);
	}


	//VirusPrefab

	public static void CreateVirusPrefab()
	{
		Instance.virusObj = (GameObject)Instantiate(Instance.virusPrefab, Vector3.zero, Quaternion.identity);
		Instance.virusObj.transform.SetParent(Instance.transform);
		Instance.virusObj.transform.localPosition = new Vector3(0, 0, 0);
		// Anchored at (96, -168): -320+416 gives 96 and 240-408 gives -168. The object stays
		// inactive until VirusVisible(true).
		Instance.virusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-320+416, 240 - 408);
		Instance.virusObj.transform.localScale = new Vector3(1f, 1f, 1f);
		Instance.virusObj.SetActive(false);
	}

	public static void VirusVisible(bool _visible)
	{
		Instance.virusObj.SetActive(_visible);
	}

	public static Virus.State GetVirusState()
	{
		return Virus.GetState();
	}

	public static void TaskVirus()
	{
		Virus.TaskVirus();
	}

	public static void DestroyVirus()
	{
		// The virus texture is reset before the object holding it is destroyed.
		Virus.ResetTex();
		Destroy(Instance.virusObj);
	}

	public static void LoadScreenshot()
	{
		// Virus's texture coroutine runs on this component, so it depends on this object staying
		// active.
		Instance.StartCoroutine(Virus.Instance.GetTexure());
	}

	// ==============================================
	// T MAIL

	public static void FadeOut(float _timeMax,bool _block)
	{
		// Runs the film window's BlackOut coroutine on this component.
		Instance.StartCoroutine(Instance.window.BlackOut(_timeMax,_block));
	}

	IEnumerator TMailOpen(int _funcnum)
		{
		// Same layout steps as RMailOpen. Here the block is released only after the lock-on is
		// drawn on title 0.
		int blk = ScriptManager.SetBlock(true);

		yield return null;

		mailObj = Instantiate(TMailPrefab);
		mailObj.transform.SetParent(mailWindow.GetMaskObject().transform);
		mailObj.transform.localPosition = new Vector3(0, 0, 0);
		mailObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// Title data is set from the event number before Init runs, one frame later.
		TMailWindowManager.SetTitleData(_funcnum);

		yield return null;

		TMailWindowManager.Init();
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		FilmWindowManager.ReAlloc();

		yield return null;

		float x = window.GetWindowXY().x;
		float y = window.GetWindowXY().y;
		mailWindow._SetXY(x, y);
		TMailWindowManager.OpenB();

		yield return null;

		while (true)
		{
			if (TMailWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				TMailWindowManager.LockOnTitle(0);
				break;
			}
			yield return null;
		}


		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				ScriptManager.SetBlock(false, blk);
				yield return null;
				break;
			}
			yield return null;
		}

	}

	public static void TMailCloseB()
	{
		Instance.StartCoroutine(Instance._TMailCloseB());
	}

	IEnumerator _TMailCloseB()
	{
		int blk = ScriptManager.SetBlock(true);

		TMailWindowManager.CloseB();

		while (true)
		{
			if (TMailWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				Destroy(mailObj);
				mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

				ScriptManager.SetBlock(false, blk);

				yield return null;
				yield break;
			}

			yield return null;
		}



	}

	public static void TMailDblClickB(int _funcnum)
	{
		Instance.StartCoroutine(Instance._TMailDblClickB(_funcnum));
	}

	IEnumerator _TMailDblClickB(int _funcnum)
	{
		// Order of steps: lock-on on desktop icon 1, run the script event in MAIL_WRITE mode, open
		// TMail, close the desktop, set a flag, close TMail, restore the layout. The outer block
		// covers all of them.
		int blk = ScriptManager.SetBlock(true);

		DesktopWindowManager.SetIsControl(false);
		Instance.mailState = State.Started;

		yield return null;

		DesktopWindowManager.DblClickB(1);

		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				DesktopWindowManager.SelectedActive(1);
				break;
			}
			yield return null;
		}

		SilverLockonManager.Hide();
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f,1f);

		// The message mode is MAIL_WRITE only while the event runs. It goes back to NORMAL once
		// GetEventState returns false.
		MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
		ScriptManager.EventCall(_funcnum);

		while (true)
		{
			if(ScriptManager.GetEventState(_funcnum) == false )
			{
				break;
			}

			yield return null;
		}
		MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;

		StartCoroutine(TMailOpen(_funcnum));

		while (true)
		{
			if (mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				// Polls mailWindow rather than TMailWindowManager. After a 1 s pause the desktop
				// closes while the TMail window stays open.
				yield return new WaitForSeconds(1f);
				SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f, 1f);
				DesktopManager.Close();


				TMailWindowManager.SetWindowAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

				// The flag index is the event number minus MailManager's difference. Example:
				// event 120 with difference 100 sets flag 20 to 1.
				int num = _funcnum - MailManager.GetDifferenceNum();
				FlagManager.SetValue(num, 1);

				yield return new WaitForSeconds(0.5f);
				SilverLockonManager.Hide();
				DesktopManager.TMailCloseB();
				break;
			}
			yield return null;
		}


		while (true)
		{
			// Layout restore waits for the mail window to finish closing, which TMailCloseB
			// started.
			if (DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				FilmWindowManager.ReAlloc();

				ScriptManager.SetBlock(false, blk);
				mailState = State.Closed;
				break;
			}

			yield return null;
		}
	}

	public static void TMailClickB()
	{
		Instance.StartCoroutine(Instance._TMailClickB());
	}

	IEnumerator _TMailClickB()
	{
		// Plays the same lock-on and sound as the double-click flow, then releases the block
		// without opening TMail or running an event.
		int blk = ScriptManager.SetBlock(true);

		yield return null;

		DesktopWindowManager.SetIsControl(false);
		Instance.mailState = State.Started;

		yield return null;

		DesktopWindowManager.DblClickB(1);

		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				DesktopWindowManager.SelectedActive(1);
				yield return null;
				break;
			}
			yield return null;
		}

		SilverLockonManager.Hide();
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2",1f,1f);


		ScriptManager.SetBlock(false, blk);
		mailState = State.Closed;
	}


	// ==============================================

	IEnumerator MemoOpen(int _funcnum, bool _isVS = false)
	{
		// x and y are assigned only in the non-VS branch. With _isVS the caller has already placed
		// the windows.
		float x;
		float y;

		int blk = ScriptManager.SetBlock(true);

		yield return null;

		mailObj = Instantiate(MemoPrefab);
		mailObj.transform.SetParent(mailWindow.GetMaskObject().transform);
		mailObj.transform.localPosition = new Vector3(0, 0, 0);
		mailObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// Init runs right after instantiation, before the layout step.
		MemoWindowManager.Init();

		if (_isVS == false)
		{
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			FilmWindowManager.ReAlloc();

			yield return null;

			x = window.GetWindowXY().x;
			y = window.GetWindowXY().y;
			mailWindow._SetXY(x, y);
		}

		// The block is released two frames after OpenB, without waiting for the memo window to
		// finish opening.
		MemoWindowManager.OpenB(_funcnum);
		yield return null;

		ScriptManager.SetBlock(false, blk);

		yield return null;
	}

	public static void MemoCloseB()
	{
		Instance.StartCoroutine(Instance._MemoCloseB());
	}

	IEnumerator _MemoCloseB()
	{
		int blk = ScriptManager.SetBlock(true);

		MemoWindowManager.CloseB();

		while (true)
		{
			if (MemoWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				Destroy(mailObj);
				ScriptManager.SetBlock(false, blk);

				yield return null;
				yield break;
			}

			yield return null;
		}
	}




	public static void MemoDblClickB(int _funcnum, bool _isVS = false)
	{
		Instance.StartCoroutine(Instance._MemoDblClickB(_funcnum, _isVS));
	}

	IEnumerator _MemoDblClickB(int _funcnum, bool _isVS)
	{
		// Uses desktop icon 2. After the memo window closes, the event runs through
		// MemoChatWindowOpenB with memo=true.
		int blk = ScriptManager.SetBlock(true);

		DesktopWindowManager.SetIsControl(false);
		Instance.mailState = State.Started;

		yield return null;

		DesktopWindowManager.DblClickB(2);

		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				DesktopWindowManager.SelectedActive(2);
				yield return new WaitForSeconds(1f);
				break;
			}
			yield return null;
		}

		SilverLockonManager.Hide();

		if (_isVS == true)
		{
			// VS layout: order DR_UL_DL_UR, then after one frame the desktop window moves to (96,
			// 744), since -120+864 = 744.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			FilmWindowManager.ReAlloc();

			yield return null;

			float x = 96;
			float y = -120 + 864;
			StartCoroutine(window._MoveB(x, y));

			yield return null;
		}
		else
		{
			while (true)
			{
				// Otherwise it waits for any desktop window move to end, then places the mail
				// window at (96, 168).
				if (window.GetState() != FilmWindowBase.State.WINDOW_MOVE)
				{
					break;
				}
				yield return null;
			}

			mailWindow._SetXY(96f, 168f);
		}


		StartCoroutine(MemoOpen(_funcnum, _isVS));

		while (true)
		{
			if (MemoWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				yield return new WaitForSeconds(1f);
				break;
			}
			yield return null;
		}

		if (_isVS)
		{
			// After the memo opens in VS mode, the layout reverts to UL and the mail window moves
			// to the RD position.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
			FilmWindowManager.ReAlloc();

			yield return null;

			mailWindow.AllocMove(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD);

			yield return null;
		}

		// Closing is held until the mail window has stopped moving, so the desktop close does not
		// overlap the move.
		while (true)
		{
			if (mailWindow.GetState() != FilmWindowBase.State.WINDOW_MOVE)
			{
				break;
			}
			yield return null;
		}

		DesktopManager.Close();
		yield return new WaitForSeconds(1f);

		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f, 1f);

		DesktopManager.MemoCloseB();

		while (true)
		{
			// The script event starts only after mailWindow reports WINDOW_CLOSED.
			if (DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				MemoChatWindowOpenB(_funcnum,true);
				break;
			}
			yield return null;
		}

		while (true)
		{
			if (memoChatState == State.Closed)
			{
				// Both branches set LU. The VS branch also runs an extra ReAlloc pass with a
				// one-frame wait before the final one.
				if (_isVS == false)
				{
					window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
					mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
				}
				else
				{
					window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
					mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

					FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
					FilmWindowManager.ReAlloc();

					yield return null;

					window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
					mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
				}

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				FilmWindowManager.ReAlloc();

				ScriptManager.SetBlock(false, blk);
				mailState = State.Closed;
				break;
			}

			yield return null;
		}
	}

	void MemoChatWindowOpenB(int _funcnum,bool _memo=false)
	{
		// -1 means no event. The state is marked Closed at once so callers polling memoChatState
		// continue.
		if (_funcnum == -1)
		{
			memoChatState = State.Closed;
			return;
		}

		Instance.StartCoroutine(Instance._MemoChatWindowOpenB(_funcnum, _memo));
	}

	IEnumerator _MemoChatWindowOpenB(int _funcnum,bool _memo)
	{
		// The block covers only the event. The flag is set with the same index rule as TMail, then
		// memoChatState is set Closed last, and that is the signal callers wait for.
		int blk = ScriptManager.SetBlock(true);

		memoChatState = State.Started;

		yield return null;

		if (_memo)
		{
			MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
		}
		ScriptManager.EventCall(_funcnum);

		while (true)
		{
			if (ScriptManager.GetEventState(_funcnum) == false)
			{
				break;
			}

			yield return null;
		}

		if (_memo)
		{
			MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;
		}
		int num = _funcnum - MailManager.GetDifferenceNum();
		FlagManager.SetValue(num, 1);

		ScriptManager.SetBlock(false, blk);
		memoChatState = State.Closed;
	}

	IEnumerator ChatOpen(int _funcnum)
	{
		float x;
		float y;

		// Same layout sequence as RMailOpen, but the block is released two frames after OpenB
		// without waiting for WINDOW_OPENED.
		int blk = ScriptManager.SetBlock(true);

		yield return null;

		mailObj = Instantiate(ChatPrefab);
		mailObj.transform.SetParent(mailWindow.GetMaskObject().transform);
		mailObj.transform.localPosition = new Vector3(0, 0, 0);
		mailObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		ChatWindowManager.Init();

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
		FilmWindowManager.ReAlloc();

		yield return null;

		x = window.GetWindowXY().x;
		y = window.GetWindowXY().y;
		mailWindow._SetXY(x, y);

		ChatWindowManager.OpenB(_funcnum);

		yield return null;

		ScriptManager.SetBlock(false, blk);

		yield return null;
	}

	public static void ChatCloseB()
	{
		Instance.StartCoroutine(Instance._ChatCloseB());
	}

	IEnumerator _ChatCloseB()
	{
		int blk = ScriptManager.SetBlock(true);

		ChatWindowManager.CloseB();

		while (true)
		{
			if (ChatWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				Destroy(mailObj);
				ScriptManager.SetBlock(false, blk);

				yield return null;
				yield break;
			}

			yield return null;
		}

	}

	public static void ChatDblClickB(int _funcnum)
	{
		Instance.StartCoroutine(Instance._ChatDblClickB(_funcnum));
	}

	IEnumerator _ChatDblClickB(int _funcnum)
	{
		// Uses desktop icon 4 and mirrors the memo flow without VS layout. memo=false leaves the
		// message mode unchanged during the event.
		int blk = ScriptManager.SetBlock(true);
		DesktopWindowManager.SetIsControl(false);
		Instance.mailState = State.Started;

		yield return null;

		DesktopWindowManager.DblClickB(4);

		while (true)
		{
			if (SilverLockonManager.GetState() == SilverLockonRect.State.Drawed)
			{
				DesktopWindowManager.SelectedActive(4);
				yield return new WaitForSeconds(1f);
				break;
			}
			yield return null;
		}

		SilverLockonManager.Hide();

		StartCoroutine(ChatOpen(_funcnum));

		while (true)
		{
			if (ChatWindowManager.GetWindowState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				yield return new WaitForSeconds(1f);
				break;
			}
			yield return null;
		}

		// The chat window's alloc position is set to LU while it is open, before the desktop
		// closes.
		ChatWindowManager.SetWindowAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

		DesktopManager.Close();
		yield return new WaitForSeconds(1f);

		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f, 1f);


		DesktopManager.ChatCloseB();

		while (true)
		{
			if (DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				MemoChatWindowOpenB(_funcnum);
				break;
			}
			yield return null;
		}

		while (true)
		{
			if (memoChatState == State.Closed)
			{
				window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
				mailWindow._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				FilmWindowManager.ReAlloc();

				ScriptManager.SetBlock(false, blk);
				mailState = State.Closed;
				break;
			}

			yield return null;
		}
	}


	public static void TaskMelt()
	{
		// Melt is created at windowRoot's origin, and MeltManager.TaskMelt is called after the
		// object exists.
		Instance.virusObj = (GameObject)Instantiate(Instance.meltPrefab, Vector3.zero, Quaternion.identity);
		Instance.virusObj.transform.SetParent(Instance.windowRoot.transform);
		Instance.virusObj.transform.localPosition = new Vector3(0f, 0f, 0f);
		Instance.virusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
		Instance.virusObj.transform.localScale = new Vector3(1f, 1f, 1f);

		MeltManager.TaskMelt();
	}

	public static MeltManager.State GetMeltState()
	{
		return MeltManager.GetState();
	}

	public static void MeltIsStart(bool _start)
	{
		MeltManager.IsStart(_start);
	}

	public static void DestroyMelt()
	{
		Destroy(Instance.virusObj);
	}

	private void MailWindowMove(float _x, float _y)
	{

		// Runs the mail window's move coroutine on this component.
		StartCoroutine(mailWindow._Move(_x, _y));
	}

	public static State GetMailerState()
	{
		return Instance.mailState;
	}
}
