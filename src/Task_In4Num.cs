/*
 * Runs a four-digit keypad minigame inside a shared film window. It opens the window, plays light
 * animations, then polls input each frame until the entered code matches ansPswd or the player
 * cancels, and finally fades out and closes. Arrow keys move a lockon cursor over a 3×4 key grid
 * plus exit and tip buttons. Public pointer callbacks set hover and press flags that KeyInput and
 * the click coroutines read. Each press sets isOnClick and the coroutine or release it leads to
 * clears it, so only one press runs at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Task_In4Num : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. Task_In4num, GetState, Open and Close all go through it, so Awake must have
	/// run first.
	/// </summary>
	public static Task_In4Num Instance;

	/// <summary>
	/// Start covers setup and the window opening. LoopStart is the only state in which presses are
	/// accepted, LoopEnd covers the closing animations, and Finish follows the window closing.
	/// </summary>
	public enum State
	{
		Start,
		LoopStart,
		LoopEnd,
		Finish
	}

	private FilmWindowBase window;
	//Y 軸
	private readonly float[] lineY = { 219, 330, 441, 553 };
	//X 軸
	private readonly float[] lineX = { 77, 237, 396};
	/// <summary>
	/// Grid position of the keyboard cursor: column 0–2 indexes lineX and row 0–3 indexes lineY,
	/// giving pixel offsets from the window origin for CursorMoveTo.
	/// </summary>
	private int lineYindex;
	private int lineXindex;
	private const float cursorW = 144;
	private const float cursorH = 94;
	/// <summary>
	/// Panel ids: 0–9 are digit keys, and CLEAR_PANEL and OK_PANEL sit at the ends of the bottom
	/// row. EXIT_PANEL and TIP_PANEL are buttons reached by pressing down from that row. Ids 0–11
	/// also index the digit image array.
	/// </summary>
	private const int OK_PANEL = 11;
	private const int CLEAR_PANEL = 10;
	private const int EXIT_PANEL = 12;
	private const int TIP_PANEL = 13;
	/// <summary>
	/// Id of the focused panel. Keyboard submit acts on it, and the arrow handlers decide moves
	/// from it.
	/// </summary>
	private int lastSelectPanel;
	private State state = State.Start;
	/// <summary>
	/// Next inputPswd slot to fill, 0 to 4; at 4 further digits are refused with a buzz.
	/// </summary>
	private int currentPlace = 0;
	private const float LIGHT_WAIT = 2f;
	
	[SerializeField]
	private int[] ansPswd = null;
	/// <summary>
	/// Entered digits, where -1 marks an empty slot; compared element by element with the first
	/// four entries of ansPswd.
	/// </summary>
	private int[] inputPswd = null; 
	[SerializeField]
	private Text[] numPanel = null;
	[SerializeField]
	private Image[] numBG = null;
	[SerializeField]
	private Image[] digit = null;
	[SerializeField]
	private Image pointLight = null;
	[SerializeField]
	private Image greenLight = null;
	[SerializeField]
	private GameObject btnExit = null;
	[SerializeField]
	private GameObject pressed = null;
	[SerializeField]
	private GameObject Fx = null;
	[SerializeField]
	private GameObject btnTip = null;
	[SerializeField]
	private GameObject tipFX = null;
	
	private Color numColor = new Color (0.05490196f, 0.83137256f, 0.31764707f);

	private bool isCorrect;
	/// <summary>
	/// Press lock: while set, navigation and new presses are ignored.
	/// </summary>
	private bool isOnClick;
	private bool isCancel;
	private bool isExitDown;
	private bool isEnterExit;
	private bool isInit;
	/// <summary>
	/// True while the pointer is over a panel or button; a mouse Submit does nothing otherwise.
	/// </summary>
	private bool isOnCursor;
	private bool isAutoAns;
	private const float OK_COLOR = 0.47f;
	private int autoAnsIndex;
	/// <summary>
	/// Columns and rows the auto-answer visits in order. Through GetSelectPanel these pairs give 7,
	/// 4, 2, 6 and finally the OK panel at (2,3).
	/// </summary>
	private int[] autoAnsLineX = { 0, 0, 1, 2,  2};
	private int[] autoAnsLineY = { 2, 1, 0, 1,  3};
	private bool isEnterTip;
	private bool isDownTip;

	void Awake ()
	{
		Instance =  this;
		isCorrect = false;
		currentPlace = 0;
		inputPswd = new int[4] { -1, -1, -1, -1 };
		for (int i = 0; i < 4; i++)
		{
			numPanel[i].gameObject.SetActive (false);
		}
		// Setup starts straight from Awake.
		Task_In4num ();
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public static void Task_In4num ()
	{
		Instance.StartCoroutine (Instance._Task_In4num ());
	}

	IEnumerator _Task_In4num ()
	{
		// _Init yields a frame before setting isInit, so this loop polls each frame and only then
		// starts drawing.
		isInit = false;
		StartCoroutine (_Init ());
		while (true)
		{
			if (isInit == true)
			{
				Draw ();
				break;
			}
			yield return null;
		}
	}

	void Draw ()
	{
		StartCoroutine (_Draw ());
	}

	IEnumerator _Draw ()
	{
		//ミニゲーム初期化処理開始
		int scriptId_draw = ScriptManager.SetBlock (true, -1);
		// The block id taken above is released only after the window has closed at the end of this
		// coroutine.
		state = State.Start;
		Open ();
		//ミニゲーム描画開始>
		while (true)
		{
			// Everything after the window opens runs once and ends with break; the outer loop only
			// waits for WINDOW_OPENED.
			if (window.GetState () == FilmWindowBase.State.WINDOW_OPENED)
			{
				//ウインドウを開いた後1秒開ける
				yield return new WaitForSeconds (1f);
				SoundPlayer.PlayOnce ("Sound/SE_NAZO", 1, 1f);
				//ポイントライトが2秒間点滅
				float pointLightTime = 0;
				float pointLightAlpha = 0;

				while (pointLightTime < LIGHT_WAIT)
				{
					// Half the elapsed time never passes 1 within LIGHT_WAIT, so PingPong never
					// turns back and the green light's alpha rises from 0 to 1 over two seconds.
					pointLightAlpha = Mathf.PingPong (pointLightTime * 0.5f, 1f);
					greenLight.color = new Color (greenLight.color.r, greenLight.color.g, greenLight.color.b, pointLightAlpha);
					yield return null;
					pointLightTime += Time.deltaTime;
				}
				//光って消える
				pointLightTime = 0;
				float digitAlpha = digit[0].color.a;
				// Time advances three times faster here, and the Lerps clamp once it passes 1.
				// After about a third of a second the light holds at 0.2 and the first twelve
				// digit images at full alpha; the loop ends after about two thirds of a second.
				while (pointLightTime < LIGHT_WAIT)
				{
					float alpha = Mathf.Lerp (0, 0.2f, pointLightTime);
					pointLight.color = new Color (pointLight.color.r, pointLight.color.g, pointLight.color.b, alpha);
					float digitA = Mathf.Lerp (digitAlpha, 1, pointLightTime);
					for (int i = 0; i < EXIT_PANEL; i++)
					{
						digit[i].color = new Color (digit[i].color.r, digit[i].color.g, digit[i].color.b, digitA);
					}

					yield return null;
					pointLightTime += Time.deltaTime * 3f;
				}
				CursorMoveTo ();
				// Input is accepted only once the lockon has finished drawing at its first
				// position.
				while (SilverLockonManager.GetState () != SilverLockonRect.State.Drawed)
				{
					yield return null;
				}
				state = State.LoopStart;
				// KeyInput runs once per frame until _ClickOK sets isCorrect on a match or
				// OnUpExit sets isCancel.
				while (GetGameEnd () == false)
				{
					//キー操作
					KeyInput ();
					yield return null;
				}
				
				state = State.LoopEnd;
				SilverLockonManager.Hide ();
				// On cancel the fade-out and green rise are skipped and the window closes
				// directly.
				if (isCancel != true)
				{
					for (int i = 0; i < 4; i++)
					{
						numPanel[i].gameObject.SetActive (false);
					}
					//成功
					
					//ポイントライトが消滅
					pointLightTime = 0;
					float alpha1 = 0;
					while (pointLightTime < LIGHT_WAIT)
					{
						alpha1 = Mathf.Lerp (0.2f, 0, pointLightTime);
						pointLight.color = new Color (pointLight.color.r, pointLight.color.g, pointLight.color.b, alpha1);
						// The variable is reused to fade the digit images from 1 back to the alpha
						// they had before the opening animation.
						alpha1 = Mathf.Lerp (1, digitAlpha, pointLightTime);
						for (int i = 0; i < EXIT_PANEL; i++)
						{
							digit[i].color = new Color (digit[i].color.r, digit[i].color.g, digit[i].color.b, alpha1);
						}
						yield return null;
						pointLightTime += Time.deltaTime * 3f;
					}
					pointLightTime = 0;
					while (pointLightTime < LIGHT_WAIT)
					{
						float greenAlpha = Mathf.PingPong (pointLightTime * 0.5f, 1f);
						greenLight.color = new Color (greenLight.color.r, greenLight.color.g, greenLight.color.b, greenAlpha);
						yield return null;
						pointLightTime += Time.deltaTime;
					}
					
				}
				//ポイントライトを消す
				pointLight.gameObject.SetActive (false);
				greenLight.gameObject.SetActive (false);
				Close ();
				while (window.GetState () != FilmWindowBase.State.WINDOW_CLOSED)
				{
					yield return null;
				}
				//ミニゲーム終了処理
				ScriptManager.SetBlock (false, scriptId_draw);
				state = State.Finish;
				break;
			}
			yield return null;
		}
	}

	IEnumerator _Init ()
	{
		//ウィンドウを設定
		window = MiniGameManager.Instance.window;
		// The window is given a fixed 760 by 830 size.
		window._SetWH (760f, 830f, true);
		
		//カーソルを初期位置（panel5）の上に設定
		lineXindex = 1;
	
		// Column 1, row 1, which GetSelectPanel maps to panel 5.
		lineYindex = 1;
		lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
		
		//0_result
		MiniGameManager.SetResult (0);
		yield return null;
		isInit = true;
	}

	void KeyInput ()
	{
		// The else-if chain below handles at most one button event per frame, checked in this
		// order.
		if (isAutoAns == true)
		{
			return;
		}
		if(isCorrect==true)
		{
			return;
		}
		// Keyboard-only submit acts on the focused panel, while the plain Submit branch relies on
		// the pointer hover flags.
		if (SilverInput.GetButtonDown ("SubmitKeyOnly"))
		{
			if (lastSelectPanel == EXIT_PANEL)
			{
				OnDownExit ();
			}
			else if (lastSelectPanel == TIP_PANEL)
			{
				OnDownTip ();
			}
			else
			{
				//数字パネルのクリック処理
				OnClickPanel (lastSelectPanel);
			}
		}
		else if (SilverInput.GetButtonUp ("SubmitKeyOnly"))
		{
			if (lastSelectPanel == EXIT_PANEL)
			{
				OnUpExit ();
			}
			else if (lastSelectPanel == TIP_PANEL)
			{
				OnUpTip ();
			}
		}
		else if (SilverInput.GetButtonDown ("Submit"))
		{
			//マウスでキーを押す
			if (isOnCursor != true)
			{
				return;
			}
			// Exit and tip hover take precedence. Otherwise the press goes to lastSelectPanel,
			// which OnSelectPanel keeps on the hovered panel.
			if (isEnterExit)
			{
				OnDownExit ();
			}
			else if(isEnterTip)
			{
				OnDownTip();
			}
			else
			{
				//数字パネルのクリック処理
				OnClickPanel (lastSelectPanel);
			}
		}
		else if (SilverInput.GetButtonUp ("Submit"))
		{
			//マウスでキーを押す
			if (isExitDown)
			{
				OnUpExit ();
			}
			else if(isDownTip)
			{
				OnUpTip ();
			}
		}
		else if (SilverInput.GetButtonDown ("up"))
		{
			if (lineYindex == 0)
				return;
			if(lastSelectPanel==TIP_PANEL)
			{
				return;
			}
			if (isOnClick == true)
			{
				return;
			}
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			//パネルのカーソルを表示し
			if (lastSelectPanel != EXIT_PANEL)
			{
				lineYindex--;
			}
			else
			{
				// On the exit button the row index is still the one left behind, so recomputing
				// the panel returns the cursor to the bottom-row key it came from.
				Fx.SetActive (false);
			}
			//数値計算
			lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
			//カーソルを移動する
			CursorMoveTo ();
		}
		else if (SilverInput.GetButtonDown ("down"))
		{
			if (lastSelectPanel == EXIT_PANEL || lastSelectPanel == TIP_PANEL)
			{
				return;
			}
			if (isOnClick == true)
			{
				return;
			}
			
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			//パネルのカーソルを表示し
			//数値計算
			if (lastSelectPanel == OK_PANEL || lastSelectPanel == CLEAR_PANEL || lastSelectPanel == 0)
			{
				// Down from CLEAR, 0 or OK leaves the grid. The lockon is hidden and the exit Fx
				// marks the exit button, while the grid indices are kept for the way back.
				SilverLockonManager.Hide();
				Fx.SetActive(true);
				lastSelectPanel = EXIT_PANEL;
			}
			else
			{
				lineYindex++;
				lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
				//カーソルを移動する
				CursorMoveTo ();
			}
		}
		else if (SilverInput.GetButtonDown ("right"))
		{
			//もしカーソルが上且つ右端であれば戻る
			//もしカーソルが下且つ右端であれば戻る
			if (lineXindex == 2 && lastSelectPanel < EXIT_PANEL)
				return;
			if(lastSelectPanel==TIP_PANEL)
			{
				return;
			}
			//クリック判定の時入力無効になる
			if (isOnClick == true)
			{
				return;
			}
			//パネルのカーソルを表示し
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			//数値計算
			if (lastSelectPanel == EXIT_PANEL)
			{
				Fx.SetActive(false);
				tipFX.SetActive(true);				
				lastSelectPanel= TIP_PANEL;
			}else{
				lineXindex++;
				lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
				//カーソルを移動する
				CursorMoveTo ();
			}
		}
		else if (SilverInput.GetButtonDown ("left"))
		{
			//もしカーソルが上且つ左端であれば戻る
			//もしカーソルが下且つ左端であれば戻る
			if (lineXindex == 0 && lastSelectPanel < EXIT_PANEL)
				return;
			if(lastSelectPanel==EXIT_PANEL)
			{
				return;
			}
			if (isOnClick == true)
			{
				return;
			}
			//パネルのカーソルを表示し
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			// Left from tip returns to exit. Neither button moves the lockon, which stays hidden.
			if (lastSelectPanel == TIP_PANEL)
			{
				Fx.SetActive(true);
				tipFX.SetActive(false);
				
				lastSelectPanel= EXIT_PANEL;
			}else{
				lineXindex--;
				lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
				//カーソルを移動する
				CursorMoveTo ();
			}
		}
		else if (SilverInput.GetButtonDown ("Cancel"))
		{
			//キャンセルを押す
			isEnterExit = true;
			// Setting isEnterExit makes OnUpExit treat the release as a cancel even without
			// pointer or keyboard focus on the exit.
			OnDownExit ();
		}
		else if (SilverInput.GetButtonUp ("Cancel"))
		{
			//キャンセルを放する
			OnUpExit ();
		}
	}

	public void OnSelectPanel (int _select)
	{
		//カーソルをここに置く
		isOnCursor = true;
		// Hovering a panel drops any exit or tip press in progress: the lock is released and both
		// buttons return to their normal look.
		if (isExitDown || isDownTip)
		{
			isOnClick = false;
		}
		btnExit.transform.localScale = new Vector3 (1, 1, 1);
		pressed.SetActive (false);
		Fx.SetActive (false);
		isExitDown = false;

		btnTip.transform.localScale = new Vector3 (1, 1, 1);
		tipFX.SetActive (false);
		isDownTip = false;

		if (isAutoAns == true)
		{
			return;
		}
		//一度カーソルがパネルにかかっていたら
		if (lastSelectPanel == _select)
		{
			// Re-entering the same panel stops here, so the move sound plays only on a change.
			return;
		}
		if(isCorrect==true)
		{
			return;
		}
		if(isCancel == true)
		{
			return;
		}
		// Covers LoopEnd and Finish, which come after LoopStart in the enum.
		if (state >= State.LoopEnd)
		{
			return;
		}
		
		lastSelectPanel = _select;
		// Keeping the grid indices in step with the pointer lets the arrow keys continue from here
		// and lets _ClickNumber read this digit.
		lineXindex = GetSelectLineX (_select);
		lineYindex = GetSelectLineY (_select);
		Debug.Log ("--- on select -> " + _select + " ---");
		Debug.Log ("--- x -> " + lineXindex + " --- y -> " + lineYindex + " ---");
		SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
		//カーソルを移動する
		CursorMoveTo ();
	}

	public void ExitPanel ()
	{
		//カーソルをここに置く
		isOnCursor = false;
	}

	public void OnClickPanel (int _select)
	{
		//オートアンサー
		if (isAutoAns == true)
		{
			return;
		}
		if(isCorrect==true)
		{
			return;
		}
		if(isCancel == true)
		{
			return;
		}
		//クリック判定の時入力無効になる
		
		if (isOnClick == true)
		{
			return;
		}
		if (isExitDown == true)
		{
			return;
		}
		if (state != State.LoopStart)
		{
			return;
		}
		
		Debug.Log ("--- on click -> " + _select + " ---");
		isOnClick = true;
		lastSelectPanel = _select;
		// For digits 0–9, _ClickNumber reads the digit from the grid indices rather than from
		// _select.
		switch (_select)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
			{
				Instance.StartCoroutine (_ClickNumber ());
				break;
			}
			case OK_PANEL:
			{
				Instance.StartCoroutine (Instance._ClickOK ());
				break;
			}
		case CLEAR_PANEL:
			{
				Instance.StartCoroutine (_ClickClear ());
				break;
			}
		}
	}

	public void OnDownExit ()
	{
		if (isAutoAns == true)
		{
			return;
		}
		if(isCorrect==true)
		{
			return;
		}
		if(isCancel == true)
		{
			return;
		}
		if (isOnClick == true)
		{
			return;
		}
		if (state != State.LoopStart)
		{
			return;
		}
		Debug.Log ("Click down!!!!");
		// Shrinks the exit button and shows its pressed look until OnUpExit or a hover change
		// resets it.
		btnExit.transform.localScale = new Vector3 (0.925f, 0.925f, 1);
		pressed.SetActive (true);
		Fx.SetActive (true);
		isOnClick = true;
		isExitDown = true;
	}

	public void OnUpExit ()
	{
		// A release only counts after a press has set isOnClick.
		if (isOnClick != true)
			return;
		if(state != State.LoopStart)
		{
			return;
		}
		Debug.Log ("Click up!!!!");
		//出る
		if (isEnterExit || lastSelectPanel == EXIT_PANEL)
		{
			SoundPlayer.PlayOnceSE ("SE_CANCEL", 1, 1f);
			isCancel = true;
		}
		isExitDown = false;
		isOnClick = false;
		btnExit.transform.localScale = new Vector3 (1, 1, 1);
		pressed.SetActive (false);
		Fx.SetActive (false);

	}

	public void OnEnterExit ()
	{
		// Entering the exit drops a pending tip press, as OnSelectPanel does.
		if (isExitDown || isDownTip)
		{
			isOnClick = false;
		}
		btnTip.transform.localScale = new Vector3 (1, 1, 1);
		tipFX.SetActive (false);
		isDownTip = false;

		isOnCursor = true;
		//パネルより出ない
		if (isEnterExit)
		{
			return;
		}
		isEnterExit = true;
		Fx.SetActive (true);
	}

	public void OnExitExit ()
	{
		isOnCursor = false;
		isEnterExit = false;
		//クリック判定の時入力無効になる
		if (isOnClick == true)
		{
			return;
		}
		if (isExitDown != true)
		{
			Fx.SetActive (false);
			return;
		}
	}

	IEnumerator _ClickNumber ()
	{
		// All four slots are filled, so the press only buzzes and releases the lock.
		if (currentPlace == 4)
		{
			SoundPlayer.PlayOnceSE ("SE_BUZZ", 1, 1f);
			isOnClick = false;
			yield break;
		}
		else
		{
			SoundPlayer.PlayOnceSE ("SE_CONTSELECT", 1, 1f);
			StopCoroutine (PanelDown ());
			StartCoroutine (PanelDown ());
			// The digit comes from the cursor's grid position: column 2, row 2 gives 9.
			inputPswd[currentPlace] = GetSelectPanel (lineXindex, lineYindex);
			yield return new WaitForSeconds (0.1f);
		}
		// The text appears 0.1 s after the press and the lock is held another 0.1 s.
		numPanel[currentPlace].GetComponent<Text>().text = inputPswd[currentPlace].ToString();
		numPanel[currentPlace].gameObject.SetActive(true);
		currentPlace++;
		yield return new WaitForSeconds (0.1f);
		isOnClick = false;
	}

	IEnumerator _ClickOK ()
	{
		// A script block is held for the whole check and released after either branch.
		int scriptId_click = ScriptManager.SetBlock (true, -1);
		StopCoroutine (PanelDown ());
		StartCoroutine (PanelDown ());
		//答えが正しいかすぐ判定する
		if (inputPswd [0] == ansPswd [0] && inputPswd [1] == ansPswd [1] && inputPswd [2] == ansPswd [2] && inputPswd [3] == ansPswd [3])
		{
			//正しいと４つの左カーソル色が変わり、ゲームが終了する
			SoundPlayer.PlayOnceSE ("SE_GATA", 1, 1f);
			SoundPlayer.PlayOnce ("Sound/SE_SEIKAI", 1, 1f);
			//色を変わる
			float bgColor = 0;
			// PingPong with length 0.47 raises the blue channel to 0.47 when bgColor reaches 0.47
			// and lowers it to about 0.06 at 1. At 0.8 per second the pulse takes 1.25 s.
			while (bgColor < 1)
			{
				float green = Mathf.PingPong (bgColor, OK_COLOR);
				for (int i = 0; i < 4; i++)
				{
					numBG[i].color = new Color (numBG[i].color.r, numBG[i].color.g, green, numBG[i].color.a);
				}
				yield return null;
				bgColor += Time.deltaTime * 0.8f;
			}
			yield return new WaitForSeconds (0.5f);
			//成功
			MiniGameManager.SetResult (1);
			// Ends the KeyInput loop in _Draw.
			isCorrect = true;
			
			

		}
		else
		{
			//失敗
			//ハズれる場合
			//クリーア
			SoundPlayer.PlayOnceSE ("SE_FUANNAHIT1", 1, 1f);
			//色を変わる
			float bgColor = 0;
			// Same pulse on the red channel.
			while (bgColor < 1)
			{
				float red = Mathf.PingPong (bgColor, OK_COLOR);
				for (int i = 0; i < 4; i++)
				{
					numBG[i].color = new Color (red, numBG[i].color.g, numBG[i].color.b, numBG[i].color.a);
				}
				yield return null;
				bgColor += Time.deltaTime * 0.8f;
			}
			yield return new WaitForSeconds (0.5f);
			// Every slot is emptied and the backgrounds return to opaque black. The lock is
			// released only after the lockon has been redrawn at the current grid position.
			currentPlace = 0;
			for (int i = 0; i < 4; i++)
			{
				numBG[i].color = new Color (0, 0, 0, 1);
				numPanel[i].gameObject.SetActive(false);
				inputPswd[i] = -1;
			}
			//カーソルをリセットする
			SilverLockonManager.Hide ();
			CursorMoveTo();
			while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed)
			{
				yield return null;
			}
		}
		//答案対策
		isOnClick = false;
		ScriptManager.SetBlock (false, scriptId_click);
		yield return null;
	}

	IEnumerator _ClickClear ()
	{
		SoundPlayer.PlayOnceSE ("SE_BUZZ", 1, 1f);
		StopCoroutine (PanelDown ());
		StartCoroutine (PanelDown ());
		currentPlace = 0;
		for (int i = 0; i < 4; i++)
		{
			inputPswd [i] = -1;
			numPanel[i].gameObject.SetActive(false);
			numBG [i].color = new Color (0, 0, 0, 1);
		}
		//カウントを待つ
		yield return new WaitForSeconds (0.1f);
		// AutoAnswer also runs this coroutine inline to wipe partial input before filling the
		// slots.
		isOnClick = false;
	}

	public void OnEnterTip ()
	{
		if (isExitDown || isDownTip)
		{
			isOnClick = false;
		}
		btnExit.transform.localScale = new Vector3 (1, 1, 1);
		pressed.SetActive (false);
		Fx.SetActive (false);
		isExitDown = false;
		
		isOnCursor = true;
		//パネルより出ない
		if (isEnterTip)
		{
			return;
		}
		tipFX.SetActive (true);
		isEnterTip = true;
	}
	
	public void OnExitTip ()
	{
		isOnCursor = false;
		isEnterTip = false;
		//クリック判定の時入力無効になる
		if (isOnClick == true)
		{
			// While a press is in progress, the tip Fx stays on.
			return;
		}
		if (isEnterTip != true)
		{
			tipFX.SetActive(false);
			return;
		}
		isDownTip = false;

	}
	
	public void OnDownTip ()
	{
		if (isAutoAns == true)
		{
			return;
		}
		if(isCorrect==true)
		{
			return;
		}
		if(isCancel == true)
		{
			return;
		}
		if (isOnClick == true)
		{
			return;
		}
		if (state != State.LoopStart)
		{
			return;
		}

		btnTip.transform.localScale = new Vector3 (0.925f, 0.925f, 1);
		tipFX.SetActive (true);
		isOnClick = true;
		isDownTip = true;
	}
	
	public void OnUpTip ()
	{


		if (isOnClick != true)
			return;
		if(state != State.LoopStart)
		{
			return;
		}
		//答えが見れる
		if (isEnterTip || lastSelectPanel == TIP_PANEL)
		{
			// The lockon stays hidden while the auto-answer runs; AutoAnswer redraws it at its
			// final position.
			SilverLockonManager.Hide();

			SoundPlayer.PlayOnceSE ("SE_CONTSELECT", 1, 1f);
			//答えを見れる
			StartCoroutine(AutoAnswer());
		}
		isOnClick = false;
		isDownTip = false;
		btnTip.transform.localScale = new Vector3 (1, 1, 1);
		// The highlight stays on while the pointer is still over the button.
		if(!isEnterTip)
		{
			tipFX.SetActive(false);
		}
	
	}

	/// <summary>
	/// Dips the alpha of the digit image at the cursor's grid position to 0.5, then back to 1. Each
	/// leg takes about 1/8.5 s, since the Lerp clamps once waitTime passes 1. An image already at
	/// 0.5 or below skips the first leg.
	/// </summary>
	IEnumerator PanelDown ()
	{
		float waitTime = 0f;
		int selectPanel = GetSelectPanel (lineXindex, lineYindex);
		//もしアルファが0.5以下の時戻る
		float alpha = digit[selectPanel].color.a;
		while (digit[selectPanel].color.a > 0.5f)
		{
			float digitAlpha = Mathf.Lerp (alpha, 0.5f, waitTime);
			digit[selectPanel].color = new Color (digit[selectPanel].color.r, digit[selectPanel].color.g, digit[selectPanel].color.b, digitAlpha);
			yield return null;
			waitTime += Time.deltaTime * 8.5f;
		}
		waitTime = 0;
		alpha = digit[selectPanel].color.a;
		while (digit[selectPanel].color.a < 1)
		{
			float digitAlpha = Mathf.Lerp (alpha, 1, waitTime);
			digit[selectPanel].color = new Color (digit[selectPanel].color.r, digit[selectPanel].color.g, digit[selectPanel].color.b, digitAlpha);
			yield return null;
			waitTime += Time.deltaTime * 8.5f;
		}
	}

	//２次元配列を一次元にする
	int GetSelectPanel (int _x, int _y)
	{
		// Rows 0–2 hold 1–3, 4–6 and 7–9 from left to right, and row 3 holds CLEAR, 0 and OK. Any
		// position outside the grid gives -1.
		switch (_x)
		{
		case 0:
			{
				switch (_y)
				{
				case 0:
					return 1;
				case 1:
					return 4;
				case 2:
					return 7;
				case 3:
					return CLEAR_PANEL;
				}
				break;
			}
		case 1:
			{
				switch (_y)
				{
				case 0:
					return 2;
				case 1:
					return 5;
				case 2:
					return 8;
				case 3:
					return 0;
				}
				break;
			}
		case 2:
			{
				switch (_y)
				{
				case 0:
					return 3;
				case 1:
					return 6;
				case 2:
					return 9;
				case 3:
					return OK_PANEL;
					
				}
				break;
			}
		}
		return -1;
	}

	int GetSelectLineX (int _select)
	{
		// Column of a panel id; exit, tip and unknown ids give -1.
		switch (_select)
		{
		case 1:
		case 4:
		case 7:
		case 10:
			{
				return 0;
			}
		case 0:
		case 2:
		case 5:
		case 8:
			{
				return 1;
			}
		case 3:
		case 6:
		case 9:
		case 11:
			{
				return 2;
			}
		}
		return -1;
	}

	int GetSelectLineY (int _select)
	{
		// Row of a panel id; exit, tip and unknown ids give -1.
		switch (_select)
		{
		case 1:
		case 2:
		case 3:
			{
				return 0;
			}
		case 4:
		case 5:
		case 6:
			{
				return 1;
			}
		case 7:
		case 8:
		case 9:
			{
				return 2;
			}
		case 0:
		case 10:
		case 11:
			{
				return 3;
			}
		}
		return -1;
	}

	bool GetGameEnd ()
	{
		return isCorrect || isCancel;
	}

	void CursorMoveTo ()
	{
		//pos
		var windowPos = window.GetWindowXY ();
		// Window position plus the column offset: column 1 adds 237.
		float lockonPosX = SilverCalc.LockonOriginX (windowPos.x + lineX [lineXindex]);
		// Y is negated, the row offset is subtracted, and the result is shifted down by the cursor
		// height for a 144 by 94 rect.
		float lockonPosY = SilverCalc.LockonOriginY (-1 * windowPos.y - lineY [lineYindex]) - cursorH;
		Rect lockonRect = new Rect (lockonPosX, lockonPosY, cursorW, cursorH);
		SilverLockonManager.MoveTo (lockonRect);
	}

	IEnumerator AutoAnswer ()
	{
		isAutoAns = true;
		autoAnsIndex = 0;
		if (currentPlace > 0)
		{
			// Partial input is cleared first so the sequence fills the slots from 0.
			yield return _ClickClear ();
		}
		// The body runs once and breaks.
		while (true)
		{
			lineXindex = autoAnsLineX [autoAnsIndex];
			lineYindex = autoAnsLineY [autoAnsIndex];
			lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
			// Returns only after all four slots are fixed.
			yield return RandomNum ();
			yield return new WaitForSeconds (0.33f);
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			// autoAnsIndex is now 4, so the cursor lands on the OK panel; the code is not
			// submitted.
			lastSelectPanel = GetSelectPanel (lineXindex, lineYindex);
			CursorMoveTo ();
			while (SilverLockonManager.GetState () != SilverLockonRect.State.Drawed)
			{
				yield return null;
			}
			break;
		}
		isAutoAns = false;
	}

	IEnumerator RandomNum ()
	{
		float waitTime = 0;
		int[] randomNum = {
	7, 4, 2, 6
  };
		for (int i = 0; i < 4; i++)
		{
			numPanel [i].gameObject.SetActive (true);
			// Int Random.Range excludes the upper bound, giving 0 to 8. Each roll repeats until it
			// differs from the value shown.
			int ran = Random.Range (0, 9);
			while (ran == randomNum [i])
			{
				ran = Random.Range (0, 9);
			}
			randomNum [i] = ran;
			numPanel [i].GetComponent<Text> ().text = randomNum [i].ToString ();
		}
		//ランダムなの数（start）
		while (currentPlace < 4)
		{
			// Only unfixed slots keep rolling. Once about 0.6 s of frame time has built up, the
			// next slot is fixed to the digit under the grid position and the position moves to
			// the next table entry.
			waitTime += Time.deltaTime;
			SoundPlayer.PlayOnceSE ("SE_CONTSTOP", 1, 1f);
			//ランダムなの数（運作中）
			for (int i = 3; i >= currentPlace; i--)
			{
				int ran = Random.Range (0, 9);
				while (ran == randomNum [i])
				{
					ran = Random.Range (0, 9);
				}
				randomNum [i] = ran;
				numPanel [i].GetComponent<Text> ().text = randomNum [i].ToString ();
			}
			//止める
			if (waitTime >= 0.6f)
			{
				waitTime = 0;
				//文字を止める
				inputPswd [currentPlace] = GetSelectPanel (lineXindex, lineYindex);
				SoundPlayer.PlayOnceSE ("SE_CONTSELECT", 1, 1f);
				numPanel [currentPlace].GetComponent<Text> ().text = inputPswd [currentPlace].ToString ();
				currentPlace++;
				autoAnsIndex++;
				lineXindex = autoAnsLineX [autoAnsIndex];
				lineYindex = autoAnsLineY [autoAnsIndex];
			}
			//カウントを待つ
			yield return new WaitForSeconds (0.02f);
		}
	}

	public static State GetState ()
	{
		return Instance.state;
	}

	public static void Open ()
	{
		// Open and Close both run the window's coroutine on this component.
		Instance.StartCoroutine (Instance.window._Open ());
	}

	public static void Close ()
	{
		Instance.StartCoroutine (Instance.window._Close ());
	}
}
