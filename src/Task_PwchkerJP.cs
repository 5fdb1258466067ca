/*
 * Runs a mini-game in which the player steps through a 12-row, 5-column katakana grid and sees the
 * selected character, its neighbours in the adjacent rows and an entry of charCode. The static
 * TaskPwchker starts a coroutine that waits for _Init. _Draw then opens the window, waits for
 * isStart, calls KeyInput once per frame until isExit becomes true, closes the window and sets
 * State.Finish. Presses come from SilverInput buttons and from pointer callbacks (OnEnterPanel,
 * OnArrowExit, OnExitExit). All of these share the isArrowDown, isArowFx, isExitDown, isExitFx and
 * repeatCnt flags so that one button at a time shows as pressed.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パスワードチェッカーをエミュレートした内容のタスク。
/// </summary>
public class Task_PwchkerJP : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, and every static method goes through it, so Awake must have run first; a later
	/// instance replaces an earlier one.
	/// </summary>
	public static Task_PwchkerJP Instance;

	/// <summary>
	/// このタスクの状態を示します。
	/// </summary>
	public enum State
	{
		/// <summary>
		/// 開始処理中。
		/// </summary>
		Start = 0x00,

		/// <summary>
		/// ループ処理中。
		/// </summary>
		LoopStart,

		/// <summary>
		/// 終了処理中。
		/// </summary>
		LoopEnd,

		/// <summary>
		/// 終了処理終了。
		/// </summary>
		Finish,
	}

	/// <summary>
	/// パネルを選択した際にどの方向の矢印が選択されたかを表す状態。
	/// </summary>
	public enum PanelSelectState
	{
		/// <summary>
		/// Up to Left are cast to and from the indices 0 to 3 of arrowBtn, arrowPressed, arrowFx,
		/// isArrowDown and isArowFx, and Exit matches panel id 4 in OnEnterPanel, so the order must
		/// stay as it is.
		/// </summary>
		Up = 0x00,
		Down,
		Right,
		Left,
		Exit,
		None,
	}

	/// <summary>
	/// ウィンドウ。
	/// </summary>
	private FilmWindowBase window;

	/// <summary>
	/// 状態を示します。
	/// </summary>
	private State state;

	/// <summary>
	/// 選ばれている文字の行。
	/// </summary>
	private int select1;

	/// <summary>
	/// 選ばれている文字の列。
	/// </summary>
	private int select2;

	/// <summary>
	/// 選ばれた文字に応じてコードを出力する。
	/// </summary>
	[SerializeField]
	private Text outputCode;

	/// <summary>
	/// 選んだ文字を表示。
	/// </summary>
	[SerializeField]
	private Text selectString;

	/// <summary>
	/// 選んだ文字の前の文字を表示。
	/// </summary>
	[SerializeField]
	private Text prevString;

	/// <summary>
	/// 選んだ文字の次の文字を表示。
	/// </summary>
	[SerializeField]
	private Text nextString;

	/// <summary>
	/// 矢印ボタンのゲームオブジェクト。
	/// </summary>
	[SerializeField]
	private GameObject[] arrowBtn;

	/// <summary>
	/// 矢印ボタンが押されたときのオブジェクト。
	/// </summary>
	[SerializeField]
	private Image[] arrowPressed;

	/// <summary>
	/// 矢印ボタンが押されたときのFX。
	/// </summary>
	[SerializeField]
	private GameObject[] arrowFx;

	/// <summary>
	/// 終了ボタンのゲームオブジェクト。
	/// </summary>
	[SerializeField]
	private GameObject btnExit;

	/// <summary>
	/// 終了ボタンが押されたときのオブジェクト。
	/// </summary>
	[SerializeField]
	private Image exitPressed;

	/// <summary>
	/// 終了ボタンが押されたときのFX。
	/// </summary>
	[SerializeField]
	private GameObject exitFx;

	/// <summary>
	/// 終了ボタンを押している間はTrue。
	/// </summary>
	private bool isExitDown;

	/// <summary>
	/// 終了ボタンを押した間はTrue。
	/// </summary>
	private bool isExitFx;

	/// <summary>
	/// ゲーム終了のトリガー。
	/// </summary>
	private bool isExit;

	/// <summary>
	/// 初期化終了を知らせるフラグ。
	/// </summary>
	private bool isInit;

	/// <summary>
	/// START表示トリガー。
	/// </summary>
	private bool isStart;

	/// <summary>
	/// 文字列のデータ。
	/// </summary>
	private string[,] kanaString = new string[,]
	{
		{"ア", "イ", "ウ", "エ", "オ"},
		{"カ", "キ", "ク", "ケ", "コ"},
		{"サ", "シ", "ス", "セ", "ソ"},
		{"タ", "チ", "ツ", "テ", "ト"},
		{"ナ", "ニ", "ヌ", "ネ", "ノ"},
		{"ハ", "ヒ", "フ", "ヘ", "ホ"},
		{"マ", "ミ", "ム", "メ", "モ"},
		{"ヤ", "ユ", "ヨ", string.Empty, string.Empty},
		{"ラ", "リ", "ル", "レ", "ロ"},
		{"ワ", "ヲ", "ン", "゛", "゜"},
		{"ァ", "ィ", "ゥ", "ェ", "ォ"},
		{"ャ", "ュ", "ョ", "ッ", string.Empty}
	};

	/// <summary>
	/// 文字コードの配列。
	/// </summary>
	private string[] charCode = new string[]
	{
		"B1", "B2", "B3", "B4", "B5", "B6", "B7", "B8", "B9", "BA",
		"BB", "BC", "BD", "BE", "BF", "C0", "C1", "C2", "C3", "C4",
		"C5", "C6", "C7", "C8", "C9", "CA", "CB", "CC", "CD", "CE",
		"CF", "D0", "D1", "D2", "D3", "D4", "D5", "D6", "32", "32",
		"D7", "D8", "D9", "DA", "DB", "DC", "A6", "DD", "DE", "DF",
		"A7", "A8", "A9", "AA", "AB", "AC", "AD", "AE", "AF", "32"
	};

	/// <summary>
	/// パネル上を押された際の状態。
	/// </summary>
	private PanelSelectState panelSelectState = PanelSelectState.None;

	/// <summary>
	/// パネル上でボタンが押されたままのカウント。
	/// </summary>
	private int repeatCnt = 0;

	/// <summary>
	/// Panel the pointer most recently entered; Submit presses and releases act on this panel, not
	/// on panelSelectState.
	/// </summary>
	private PanelSelectState panelEnterState = PanelSelectState.None;

	/// <summary>
	/// Arrows 0 to 3 currently held; while any is true, OnArrowDown and OnExitDown refuse new
	/// presses, and held-Submit auto-repeat needs the flag of its arrow.
	/// </summary>
	private bool[] isArrowDown = new bool[] { false, false, false, false };

	/// <summary>
	/// Arrows currently drawn as pressed; this can stay true after OnArrowExit clears isArrowDown,
	/// and OnArrowUp restores only an arrow whose flag is set.
	/// </summary>
	private bool[] isArowFx = new bool[] { false, false, false, false };

	/// <summary>
	/// True after the pointer enters any panel and false after it leaves one; Submit does nothing
	/// while false.
	/// </summary>
	private bool isOnCursor;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
	}
	private void Update()
	{
	}

	/// <summary>
	/// タスクを開始します。
	/// </summary>
	public static void TaskPwchker(bool _start)
	{
		// _start becomes the initial isStart; if it is false, input waits for a later IsStart
		// call.
		Instance.StartCoroutine(Instance._TaskPwchker(_start));
	}

	/// <summary>
	/// 初期化の完了を待ってから描画処理を開始します。
	/// </summary>
	private IEnumerator _TaskPwchker(bool _start)
	{
		// Cleared first so the wait below lasts until this run's _Init finishes instead of passing
		// on a flag left from an earlier run.
		isInit = false;
		StartCoroutine(_Init(_start));
		while (!isInit)
		{
			yield return null;
		}
		Draw();
	}

	private void Draw()
	{
		base.StartCoroutine(_Draw());
	}
	private IEnumerator _Draw()
	{
		// 開始処理。

		int stringTableID = ScriptManager.SetBlock(true, -1);
		// The ID from SetBlock above is handed back to SetBlock(false, ...) once the window has
		// closed.
		state = State.Start;
		SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);
		Open();
		while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1f);

		// ループ処理。

		while(!isStart)
		{
			yield return null;
		}
		// isStart comes from the _start argument or a later IsStart call; until then no input is
		// read.
		state = State.LoopStart;
		// KeyInput runs once per frame, so repeatCnt counts frames; the loop ends only when
		// OnExitUp sets isExit.
		while (!GetGameEnd())
		{
			KeyInput();
			yield return null;
		}

		// 終了処理。

		state = State.LoopEnd;
		Close();
		// Waits for the close before releasing the block and setting Finish, so GetStateFinish
		// turns true only after the window has closed.
		while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, stringTableID);
		state = State.Finish;
	}
	private IEnumerator _Init(bool _start)
	{
		window = MiniGameManager.Instance.window;
		window._SetWH(745f, 745f, true);
		// 変数の再定義。
		select1			= 0;
		// Both indices start at 0; prevString, nextString and outputCode are not filled until the
		// first DispString.
		select2			= 0;
		this.isStart	= _start;
		// ボタンの表示。
		selectString.text = kanaString[select1, select2];
		// isInit turns true one frame later, after this yield.
		yield return null;
		isInit = true;
	}
	/// <summary>
	/// The else-if chain handles at most one input per frame, and presses and releases are checked
	/// before held buttons, so a frame with a new press does not also count towards repeatCnt.
	/// </summary>
	private void KeyInput()
	{
		if (SilverInput.GetButtonDown("Submit"))
		{
			if (!this.isOnCursor) { return; }
			switch (this.panelEnterState)
			{
				case PanelSelectState.Up:
				case PanelSelectState.Down:
				case PanelSelectState.Right:
				case PanelSelectState.Left:
					// A new press during a counted hold first clears any other arrow still held;
					// FXHide skips the arrow being pressed.
					if (repeatCnt > 0)
					{
						FXHide((int)this.panelEnterState);
					}
					repeatCnt = 0;
					OnArrowDown((int)this.panelEnterState);
					break;

				case PanelSelectState.Exit:
					OnExitDown();
					break;
			}
		}
		else if (SilverInput.GetButtonUp("Submit"))
		{
			switch (this.panelEnterState)
			{
				case PanelSelectState.Up:
				case PanelSelectState.Down:
				case PanelSelectState.Right:
				case PanelSelectState.Left:
					repeatCnt = 0;
					OnArrowUp((int)this.panelEnterState);
					break;

				case PanelSelectState.Exit:
					OnExitUp();
					break;
			}

		}
		else if (SilverInput.GetButtonDown("Cancel"))
		{
			// Cancel acts on the exit button even when the pointer is elsewhere; OnExitDown still
			// refuses while an arrow is held.
			panelSelectState = PanelSelectState.Exit;
			OnExitDown();
		}
		else if (SilverInput.GetButtonUp("Cancel"))
		{
			OnExitUp();
		}
		else if (SilverInput.GetButtonDown("up"))
		{
			if (repeatCnt > 0)
			{
				FXHide(0);
			}
			repeatCnt = 0;
			OnArrowDown(0);
		}
		else if (SilverInput.GetButtonUp("up"))
		{
			repeatCnt = 0;
			OnArrowUp(0);
		}
		else if (SilverInput.GetButtonDown("down"))
		{
			if (repeatCnt > 0)
			{
				FXHide(1);
			}
			repeatCnt = 0;
			OnArrowDown(1);
		}
		else if (SilverInput.GetButtonUp("down"))
		{
			repeatCnt = 0;
			OnArrowUp(1);
		}
		else if (SilverInput.GetButtonDown("right"))
		{
			if (repeatCnt > 0)
			{
				FXHide(2);
			}
			repeatCnt = 0;
			OnArrowDown(2);
		}
		else if (SilverInput.GetButtonUp("right"))
		{
			repeatCnt = 0;
			OnArrowUp(2);
		}
		else if (SilverInput.GetButtonDown("left"))
		{
			if (repeatCnt > 0)
			{
				FXHide(3);
			}
			repeatCnt = 0;
			OnArrowDown(3);
		}
		else if (SilverInput.GetButtonUp("left"))
		{
			repeatCnt = 0;
			OnArrowUp(3);
		}
		else if (SilverInput.GetButton("Submit"))
		{
			if (!this.isOnCursor) { return; }
			switch (this.panelEnterState)
			{
				case PanelSelectState.Up:
					// Auto-repeat needs the arrow still held. Example: repeatCnt is 0 after the
					// press frame and reaches 31 on the 31st held frame, and from then on
					// DispString moves one step every frame.
					if (!this.isArrowDown[(int)PanelSelectState.Up]) { return; }
					repeatCnt++;
					if (repeatCnt > 30)
					{
						DispString(this.panelEnterState);
					}
					break;

				case PanelSelectState.Down:
					if (!this.isArrowDown[(int)PanelSelectState.Down]) { return; }
					repeatCnt++;
					if (repeatCnt > 30)
					{
						DispString(this.panelEnterState);
					}
					break;

				case PanelSelectState.Right:
					if (!this.isArrowDown[(int)PanelSelectState.Right]) { return; }
					repeatCnt++;
					if (repeatCnt > 30)
					{
						DispString(this.panelEnterState);
					}
					break;

				case PanelSelectState.Left:
					if (!this.isArrowDown[(int)PanelSelectState.Left]) { return; }
					repeatCnt++;
					if (repeatCnt > 30)
					{
						DispString(this.panelEnterState);
					}
					break;
			}
		}
		else if (SilverInput.GetButton("up"))
		{
			// シルバー独自
			if (isArrowDown[(int)PanelSelectState.Up])
			{
				repeatCnt++;
				if (repeatCnt > 30)
				{
					// Keyboard holds move in the direction OnArrowDown stored in panelSelectState,
					// not in panelEnterState.
					DispString(this.panelSelectState);
				}
			}
		}
		else if (SilverInput.GetButton("down"))
		{
			// シルバー独自
			if (isArrowDown[(int)PanelSelectState.Down])
			{
				repeatCnt++;
				if (repeatCnt > 30)
				{
					DispString(this.panelSelectState);
				}
			}
		}
		else if (SilverInput.GetButton("right"))
		{
			// シルバー独自
			if (isArrowDown[(int)PanelSelectState.Right])
			{
				repeatCnt++;
				if (repeatCnt > 30)
				{
					DispString(this.panelSelectState);
				}
			}
		}
		else if (SilverInput.GetButton("left"))
		{
			// シルバー独自
			if (isArrowDown[(int)PanelSelectState.Left])
			{
				repeatCnt++;
				if (repeatCnt > 30)
				{
					DispString(this.panelSelectState);
				}
			}
		}
	}

	public void OnEnterPanel(int _id)
	{
		// Pointer entry is ignored once closing has begun (LoopEnd or Finish) and while the exit
		// button is held.
		if (this.state >= State.LoopEnd) { return; }
		if (this.isExitDown) { return; }
		this.isOnCursor = true;
		switch (_id)
		{
			case 0:
				// Entering an arrow drops the pressed state of every other arrow, puts the exit
				// button back to its rest look and clears isExit.
				FXHide(_id);
				btnExit.transform.localScale = new Vector3(1f, 1f, 1f);
				exitPressed.gameObject.SetActive(false);
				exitFx.SetActive(false);
				isExitFx = false;
				isExit = false;
				// panelSelectState follows the pointer only when no hold is being counted, so a
				// running auto-repeat keeps its direction.
				if (repeatCnt == 0)
				{
					panelSelectState = PanelSelectState.Up;
				}
				panelEnterState = PanelSelectState.Up;
				if (isStart)
				{
					arrowFx[_id].SetActive(true);
				}
				break;

			case 1:
				FXHide(_id);
				btnExit.transform.localScale = new Vector3(1f, 1f, 1f);
				exitPressed.gameObject.SetActive(false);
				exitFx.SetActive(false);
				isExitFx = false;
				isExit = false;
				if (repeatCnt == 0)
				{
					panelSelectState = PanelSelectState.Down;
				}
				panelEnterState = PanelSelectState.Down;
				if (isStart)
				{
					arrowFx[_id].SetActive(true);
				}
				break;

			case 2:
				FXHide(_id);
				btnExit.transform.localScale = new Vector3(1f, 1f, 1f);
				exitPressed.gameObject.SetActive(false);
				exitFx.SetActive(false);
				isExitFx = false;
				isExit = false;
				if (repeatCnt == 0)
				{
					panelSelectState = PanelSelectState.Right;
				}
				panelEnterState = PanelSelectState.Right;
				if (isStart)
				{
					arrowFx[_id].SetActive(true);
				}
				break;

			case 3:
				FXHide(_id);
				btnExit.transform.localScale = new Vector3(1f, 1f, 1f);
				exitPressed.gameObject.SetActive(false);
				exitFx.SetActive(false);
				isExitFx = false;
				isExit = false;
				if (repeatCnt == 0)
				{
					panelSelectState = PanelSelectState.Left;
				}
				panelEnterState = PanelSelectState.Left;
				if (isStart)
				{
					arrowFx[_id].SetActive(true);
				}
				break;

			case 4:
				// -1 matches no index, so every held arrow is released.
				FXHide(-1);
				if (repeatCnt == 0)
				{
					this.panelSelectState = PanelSelectState.Exit;
				}
				panelEnterState = PanelSelectState.Exit;
				if (isStart)
				{
					exitFx.SetActive(true);
				}
				break;
		}
	}

	private void OnArrowDown(int _id)
	{
		// A press is ignored while any arrow or the exit button is held.
		for (int i = 0; i < 4; ++i)
		{
			if (isArrowDown[i])
			{
				return;
			}
		}
		if (isExitDown)
		{
			return;
		}

		panelSelectState = (PanelSelectState)_id;

		float buttonScaleX	= 1f;
		float buttonScaleY	= 1f;
		// Pressed arrows shrink to 0.925; the signs keep the same mirroring as the rest scales in
		// OnArrowUp and FXHide (id 1 flips Y, id 2 and the default case flip X).
		switch (_id)
		{
			case 0:
				buttonScaleX	= 0.925f;
				buttonScaleY	= 0.925f;
				break;

			case 1:
				buttonScaleX	= 0.925f;
				buttonScaleY	= -0.925f;
				break;

			case 2:
				buttonScaleX	= -0.925f;
				buttonScaleY	= 0.925f;
				break;

			default:
				buttonScaleX	= -0.925f;
				buttonScaleY	= 0.925f;
				break;
		}
		arrowBtn[_id].transform.localScale = new Vector3(buttonScaleX, buttonScaleY, 1f);

		arrowPressed[_id].gameObject.SetActive(true);
		arrowFx[_id].SetActive(true);
		isArrowDown[_id] = true;
		isArowFx[_id] = true;

		// Moves the selection one step on the press itself.
		DispString(this.panelSelectState);
	}

	private void OnArrowUp(int _id)
	{
		Debug.Log("[[[ " + _id + " ]]]");

		// Other arrows still drawn as pressed, and the exit button if drawn as pressed, are
		// released first.
		for (int i = 0; i < 4; ++i)
		{
			if (i != _id)
			{
				if (isArowFx[i])
				{
					OnArrowUp(i);
				}
			}
		}
		if (this.isExitFx)
		{
			OnExitUp();
		}

		// その他。
		if (isExitDown) { return; }
		// Nothing is restored while exit is held, once the game is ending, or if this arrow is not
		// drawn as pressed.
		if (isExit) { return; } // 念のため。
		if (!isArowFx[_id]) { return; }

		float scaleX	= 1f;
		float scaleY	= 1f;
		switch (_id)
		{
			case 0:
				scaleX	= 1f;
				scaleY	= 1f;
				break;

			case 1:
				scaleX	= 1f;
				scaleY	= -1f;
				break;

			case 2:
				scaleX	= -1f;
				scaleY	= 1f;
				break;

			default:
				scaleX	= -1f;
				scaleY	= 1f;
				break;
		}
		arrowBtn[_id].transform.localScale = new Vector3(scaleX, scaleY, 1f);

		arrowPressed[_id].gameObject.SetActive(false);
		// The hover FX stays on when the pointer is still over this same arrow.
		if (!isOnCursor || (isOnCursor && this.panelEnterState != (PanelSelectState)_id))
		{
			arrowFx[_id].SetActive(false);
		}
		isArrowDown[_id] = false;
		isArowFx[_id] = false;
	}

	public void OnArrowExit(int _id)
	{
		isOnCursor = false;

		// Leaving an unpressed arrow only removes its hover FX. A held arrow with a counted hold
		// stays held; otherwise only isArrowDown is cleared, which unblocks other presses while
		// isArowFx lets the later release restore the arrow's look.
		if (!isArrowDown[_id])
		{
			arrowFx[_id].SetActive(false);
			return;
		}
		if (isArrowDown[_id] && repeatCnt > 0)
		{ 
			return;
		}

		isArrowDown[_id] = false;
	}

	private void OnExitDown()
	{
		// Ignored when exit is already held or any arrow is held.
		if (isExitDown) { return; }
		for (int i = 0; i < 4; ++i)
		{
			if (this.isArrowDown[i])
			{
				return;
			}
		}

		btnExit.transform.localScale = new Vector3(0.925f, 0.925f, 1f);
		exitPressed.gameObject.SetActive(true);
		exitFx.SetActive(true);
		isExitDown = true;
		isExitFx = true;
	}

	private void OnExitUp()
	{
		for (int i = 0; i < 4; ++i)
		{
			if (isArowFx[i])
			{
				OnArrowUp(i);
			}
		}

		// Does nothing once isExit is set or when the exit button is not drawn as pressed.
		if (isExit) { return; }
		if(!isExitFx) { return; }
		if (isExitDown)
		{
			SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);
		}
		btnExit.transform.localScale = new Vector3(1f, 1f, 1f);
		exitPressed.gameObject.SetActive(false);
		exitFx.SetActive(false);
		isExitFx = false;
		// Ends the game only if exit is still held: OnExitExit clears isExitDown when the pointer
		// leaves during the loop, so releasing off the button just restores its look.
		isExit = isExitDown;
	}

	public void OnExitExit()
	{
		isOnCursor = false;

		if (!isExitDown) {
			exitFx.SetActive(false);
			return;
		}

		// A held exit is cancelled only during the input loop; before that it stays held.
		if (this.state != State.LoopStart) { return; }
		isExitDown = false;
	}

	private void DispString(PanelSelectState _state)
	{
		// For Exit or None no case matches: the selection stays, and prev and next both show row
		// 0.
		int prevSelect1 = 0;
		int nextSelect1 = 0;
		int beforeSelect2 = 0;

		SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

		switch (_state)
		{
			case PanelSelectState.Up:
				// Adding 12 before % keeps the operand non-negative, because C# % takes the sign
				// of the left operand: with select1 = 0, (12 + 0 - 1) % 12 = 11, so rows wrap. The
				// same holds for 5 and columns.
				prevSelect1 = (12 + select1 - 1) % 12;
				nextSelect1 = (12 + select1 + 1) % 12;
				// Up and Down change only the column; the neighbours shown are the rows above and
				// below, in the new column.
				beforeSelect2 = select2;
				select2 = (5 + beforeSelect2 - 1) % 5;
				break;

			case PanelSelectState.Down:
				prevSelect1 = (12 + select1 - 1) % 12;
				nextSelect1 = (12 + select1 + 1) % 12;
				beforeSelect2 = select2;
				select2 = (5 + beforeSelect2 + 1) % 5;
				break;

			case PanelSelectState.Right:
				prevSelect1 = select1;
				// beforeSelect2 holds the old row here. Example with select1 = 11: Right gives
				// select1 = (12 + 11 + 1) % 12 = 0, prevSelect1 = 11 and nextSelect1 = 1.
				beforeSelect2 = select1;
				select1 = (12 + beforeSelect2 + 1) % 12;
				nextSelect1 = (12 + select1 + 1) % 12;
				break;

			case PanelSelectState.Left:
				nextSelect1 = select1;
				beforeSelect2 = select1;
				select1 = (12 + beforeSelect2 - 1) % 12;
				prevSelect1 = (12 + select1 - 1) % 12;
				break;
		}
		selectString.text = kanaString[select1, select2];
		prevString.text = kanaString[prevSelect1, select2];
		nextString.text = kanaString[nextSelect1, select2];
		// Row-major index into the 60 entries of charCode (12 rows times 5 columns); select1 = 11
		// and select2 = 4 give 59, the last entry.
		int charCodeNumber = select1 * 5 + select2;
		outputCode.text = charCode[charCodeNumber];
	}

	private void FXHide(int _id)
	{
		// Resets every held arrow except _id to its rest scale and hides its pressed image and FX.
		for (int i = 0; i < 4; ++i)
		{
			if (i != _id)
			{
				if (isArrowDown[i])
				{
					isArrowDown[i] = false;
					isArowFx[i] = false;
					float buttonScaleX = 1f;
					float buttonScaleY = 1f;
					switch (i)
					{
						case 0:
							buttonScaleX = 1f;
							buttonScaleY = 1f;
							break;

						case 1:
							buttonScaleX = 1f;
							buttonScaleY = -1f;
							break;

						case 2:
							buttonScaleX = -1f;
							buttonScaleY = 1f;
							break;

						default:
							buttonScaleX = -1f;
							buttonScaleY = 1f;
							break;
					}
					arrowBtn[i].transform.localScale = new Vector3(buttonScaleX, buttonScaleY, 1f);

					arrowPressed[i].gameObject.SetActive(false);
					arrowFx[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// ゲームスタート処理を呼びます。
	/// </summary>
	public static void IsStart()
	{
		// Lets _Draw leave its wait for isStart; OnEnterPanel shows hover FX only after this.
		Instance.isStart = true;
	}

	/// <summary>
	/// ゲームの終了を判定します。
	/// </summary>
	private bool GetGameEnd()
	{
		return (isExit);
	}

	/// <summary>
	/// 状態が終了かを返します。
	/// </summary>
	public static bool GetStateFinish()
	{
		// _Draw sets Finish only after the window has closed, so callers can poll this to know the
		// task is over.
		return (Instance.state == State.Finish);
	}

	/// <summary>
	/// 開く処理を呼びます。
	/// </summary>
	public static void Open()
	{
		// The window coroutine runs on this component; _Draw waits on the window state, not on
		// this coroutine.
		Instance.StartCoroutine(Instance.window._Open());
	}

	/// <summary>
	/// 閉じる処理を呼びます。
	/// </summary>
	public static void Close()
	{
		Instance.StartCoroutine(Instance.window._Close());
	}
}
