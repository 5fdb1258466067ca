/*
 * Runs a blocking minigame pane that shows four suit symbols in turn, each with a fading highlight
 * point and light, until the player presses an exit control. A static entry call sets the pane up
 * for a bit-flag mode, opens the shared minigame window, waits for it, then loops the symbol
 * display while a parallel input coroutine watches for a close request. A symbol whose bit is set
 * in the mode blinks instead of holding steady, and a mode of zero ends on a combined view of all
 * four symbols. The pane holds a script block for the whole run and reports its progress through a
 * State value that other code polls.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Task_Pane12 : MonoBehaviour
{
	/// <summary>
	/// Every static member below goes through Instance, so all of them depend on this assignment
	/// having run.
	/// </summary>
	private void Awake()
	{
		Task_Pane12.Instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// StartCoroutine runs each coroutine to its first yield, so _Init completes and _Draw has set
	/// state to Start before this call returns. The first real wait is for the window to open.
	/// </summary>
	public static void TaskPane12(int _mode)
	{
		Task_Pane12.Instance.StartCoroutine(Task_Pane12.Instance._TaskPane12(_mode));
	}

	private IEnumerator _TaskPane12(int _mode)
	{
		this.isInit = false;
		base.StartCoroutine(this._Init(_mode));
		// _Init sets the flag before its first yield, so this loop normally passes at once.
		while (!this.isInit)
		{
			yield return null;
		}
		this.Draw();
		yield break;
	}

	private void Draw()
	{
		base.StartCoroutine(this._Draw());
	}

	private IEnumerator _Draw()
	{
		// The returned id is passed back at the end to release this same block.
		int blockId = ScriptManager.SetBlock(true, -1);
		this.state = Task_Pane12.State.Start;
		Task_Pane12.Open();
		while (this.window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		float time = 0f;
		while (time < 0.5f)
		{
			yield return null;
			time += Time.deltaTime;
		}
		this.state = Task_Pane12.State.LoopStart;
		// Returns only after KeyInput has set isClose.
		yield return this.Disp();
		this.state = Task_Pane12.State.LoopEnd;
		Task_Pane12.Close();
		// The block is released and Finish is set only after the window has fully closed, so a
		// caller that sees Finish knows the window is gone.
		while (this.window.GetState() != FilmWindowBase.State.NONE)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, blockId);
		this.state = Task_Pane12.State.Finish;
		yield break;
	}

	/// <summary>
	/// Leaves symbol 0 active and its image, the point and the light all transparent, ready for the
	/// first fade-in.
	/// </summary>
	private IEnumerator _Init(int _mode)
	{
		this.window = MiniGameManager.Instance.window;
		this.window._SetWH(800f, 850f, true);
		this.isClose = false;
		this.mode = _mode;
		this.symbolIndex = 0;
		for (int i = 0; i < 4; i++)
		{
			this.symbolImage[i].gameObject.SetActive(false);
		}
		this.symbolTitle.text = this.symbolTitleName[this.symbolIndex];
		this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, 0f);
		this.symbolImage[this.symbolIndex].gameObject.SetActive(true);
		this.selectedPoint.GetComponent<RectTransform>().anchoredPosition = this.lightPos[this.symbolIndex];
		this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, 0f);
		this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, 0f);
		this.pointLight.transform.localScale = new Vector3(1.6f, 1.6f, 0f);
		this.isInit = true;
		yield return null;
		yield break;
	}

	/// <summary>
	/// Each pass shows one symbol and then advances symbolIndex. isClose is checked only between
	/// passes, so a close request waits for the current cycle to finish: about 1.5 s (0.25 s
	/// fade-in, 1 s hold, 0.25 s fade-out). For example, mode 5 makes SPADE blink, DIAMOND hold,
	/// HEART blink and CLUB hold, then wraps back to SPADE.
	/// </summary>
	private IEnumerator Disp()
	{
		base.StartCoroutine(this.KeyInput());
		while (!this.GetGameEnd())
		{
			// Reached only when mode is 0. Each pass here takes one frame. All four images fade in
			// over 0.5 s (symbolTime*2), while the point and light pulse through
			// PingPong(symbolTime*8, 1), one dark-bright-dark cycle every 0.25 s.
			if (this.symbolIndex == 4)
			{
				float time = Mathf.PingPong(this.symbolTime * 8f, 1f);
				this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, time);
				this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, time);
				float num = Mathf.Lerp(0f, 1f, this.symbolTime * 2f);
				for (int i = 0; i < 4; i++)
				{
					this.symbolImage[i].color = new Color(this.symbolImage[i].color.r, this.symbolImage[i].color.g, this.symbolImage[i].color.b, num);
				}
				yield return null;
				this.symbolTime += Time.deltaTime;
			}
			else if ((this.mode & this.modeMask[this.symbolIndex]) == this.modeMask[this.symbolIndex])
			{
				yield return this.PointFadeIn();
				// symbolTime starts at 1 and rises four times faster than real time. Over the
				// one-second hold it runs from 1 to 5, so PingPong goes 1→0→1→0→1: two blinks that
				// begin and end bright.
				this.symbolTime = 1f;
				float time = 0f;
				while (time < 1f)
				{
					float alpha = Mathf.PingPong(this.symbolTime, 1f);
					this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, alpha);
					this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, alpha);
					yield return null;
					this.symbolTime += Time.deltaTime * 4f;
					time += Time.deltaTime;
				}
				this.symbolTime = 0f;
				yield return this.PointFadeOut();
				this.symbolTime = 0f;
				this.symbolImage[this.symbolIndex].gameObject.SetActive(false);
				int next = this.symbolIndex + 1;
				// Adding 4 before the modulo keeps the result in 0..3, so this branch turns CLUB
				// back into SPADE and never reaches index 4.
				this.symbolIndex = (4 + next) % 4;
				this.symbolTitle.text = this.symbolTitleName[this.symbolIndex];
				this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, 0f);
				this.symbolImage[this.symbolIndex].gameObject.SetActive(true);
				this.selectedPoint.GetComponent<RectTransform>().anchoredPosition = this.lightPos[this.symbolIndex];
				this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, 0f);
				this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, 0f);
			}
			else
			{
				// When the mode bit is clear, the point holds at its fade-in alpha for one second.
				yield return this.PointFadeIn();
				this.symbolTime = 0f;
				while (this.symbolTime < 1f)
				{
					yield return null;
					this.symbolTime += Time.deltaTime;
				}
				this.symbolTime = 0f;
				yield return this.PointFadeOut();
				this.symbolTime = 0f;
				this.symbolImage[this.symbolIndex].gameObject.SetActive(false);
				this.symbolIndex++;
				if (this.symbolIndex == 4)
				{
					// With mode 0 the index stays at 4 and all four images are activated
					// transparent for the combined phase. Any other mode wraps to 0.
					if (this.mode == 0)
					{
						for (int i = 0; i < 4; i++)
						{
							this.symbolImage[i].color = new Color(this.symbolImage[i].color.r, this.symbolImage[i].color.g, this.symbolImage[i].color.b, 0f);
							this.symbolImage[i].gameObject.SetActive(true);
						}
					}
					else
					{
						this.symbolIndex = 0;
						this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, 0f);
						this.symbolImage[this.symbolIndex].gameObject.SetActive(true);
					}
				}
				else
				{
					this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, 0f);
					this.symbolImage[this.symbolIndex].gameObject.SetActive(true);
				}
				// symbolTitleName and lightPos each have a fifth entry, so index 4 gets the CARD
				// title and its own point position.
				this.symbolTitle.text = this.symbolTitleName[this.symbolIndex];
				this.selectedPoint.GetComponent<RectTransform>().anchoredPosition = this.lightPos[this.symbolIndex];
				this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, 0f);
				this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, 0f);
			}
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Raises alpha from 0 to 1 over 0.25 s; for example, symbolTime 0.125 gives alpha 0.5.
	/// symbolTime is not reset here, so a full fade needs it at 0 on entry, and each pass leaves it
	/// at 0.
	/// </summary>
	private IEnumerator PointFadeIn()
	{
		while (this.symbolTime < 0.25f)
		{
			float time = Mathf.Lerp(0f, 1f, this.symbolTime * 4f);
			this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, time);
			this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, time);
			this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, time);
			yield return null;
			this.symbolTime += Time.deltaTime;
		}
		yield break;
	}

	/// <summary>
	/// Mirrors PointFadeIn, going from 1 to 0, with the same need for symbolTime to be 0 on entry.
	/// </summary>
	private IEnumerator PointFadeOut()
	{
		while (this.symbolTime < 0.25f)
		{
			float time = Mathf.Lerp(1f, 0f, this.symbolTime * 4f);
			this.symbolImage[this.symbolIndex].color = new Color(this.symbolImage[this.symbolIndex].color.r, this.symbolImage[this.symbolIndex].color.g, this.symbolImage[this.symbolIndex].color.b, time);
			this.selectedPoint.color = new Color(this.selectedPoint.color.r, this.selectedPoint.color.g, this.selectedPoint.color.b, time);
			this.pointLight.color = new Color(this.pointLight.color.r, this.pointLight.color.g, this.pointLight.color.b, time);
			yield return null;
			this.symbolTime += Time.deltaTime;
		}
		yield break;
	}

	/// <summary>
	/// Leaving the button while a press is held drops that press, so the later Cancel or Submit
	/// release will not close the pane. Fx stays on until KeyInput handles that release.
	/// </summary>
	public void OnExitExit()
	{
		this.isExitEnter = false;
		if (this.isExitDown)
		{
			this.isExitDown = false;
			return;
		}
		this.Fx.SetActive(false);
	}

	/// <summary>
	/// Hover is what allows Submit to begin a press.
	/// </summary>
	public void OnEnterExit()
	{
		if (!this.isExitEnter)
		{
			this.isExitEnter = true;
			this.Fx.SetActive(true);
		}
	}

	/// <summary>
	/// The else-if chain handles at most one button event per frame. Cancel starts a press wherever
	/// the pointer is, while Submit starts one only while hovered. Both buttons share isExitDown,
	/// so a press begun with either one closes the pane on release of either.
	/// </summary>
	private IEnumerator KeyInput()
	{
		while (!this.isClose)
		{
			if (SilverInput.GetButtonDown("Cancel"))
			{
				// The 0.925 scale and the pressed overlay show the button held down; the up
				// branches restore both.
				this.btnExit.transform.localScale = new Vector3(0.925f, 0.925f, 1f);
				this.pressed.SetActive(true);
				this.Fx.SetActive(true);
				this.isExitDown = true;
			}
			else if (SilverInput.GetButtonUp("Cancel"))
			{
				if (this.isExitDown)
				{
					SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);
					// Ends both this loop and the loop in Disp, which lets _Draw close the window.
					this.isClose = true;
				}
				this.btnExit.transform.localScale = Vector3.one;
				this.pressed.SetActive(false);
				this.Fx.SetActive(false);
			}
			else if (SilverInput.GetButtonDown("Submit"))
			{
				if (this.isExitEnter)
				{
					this.btnExit.transform.localScale = new Vector3(0.925f, 0.925f, 1f);
					this.pressed.SetActive(true);
					this.Fx.SetActive(true);
					this.isExitDown = true;
				}
			}
			else if (SilverInput.GetButtonUp("Submit"))
			{
				if (this.isExitDown)
				{
					SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);
					this.isClose = true;
				}
				this.btnExit.transform.localScale = Vector3.one;
				this.pressed.SetActive(false);
				this.Fx.SetActive(false);
			}
			yield return null;
		}
		yield break;
	}

	private bool GetGameEnd()
	{
		return this.isClose;
	}

	public static Task_Pane12.State GetState()
	{
		return Task_Pane12.Instance.state;
	}

	/// <summary>
	/// Open and Close start the window's own coroutines on this object, so they run alongside
	/// _Draw, which waits on window.GetState().
	/// </summary>
	public static void Open()
	{
		Task_Pane12.Instance.StartCoroutine(Task_Pane12.Instance.window._Open());
	}

	public static void Close()
	{
		Task_Pane12.Instance.StartCoroutine(Task_Pane12.Instance.window._Close());
	}

	public static Task_Pane12 Instance;

	private string[] symbolTitleName = new string[]
	{
		"SPADE",
		"DIAMOND",
		"HEART",
		"CLUB",
		"CARD"
	};

	private FilmWindowBase window;

	private const float START_TIME = 0.5f;

	private int mode;

	/// <summary>
	/// One bit for each symbolIndex from 0 to 3. A symbol blinks when its bit is set in mode.
	/// </summary>
	private int[] modeMask = new int[]
	{
		1,
		2,
		4,
		8
	};

	private int symbolIndex;

	/// <summary>
	/// Shared by the fades, the blinking and the combined phase; each step resets it before it is
	/// used.
	/// </summary>
	private float symbolTime;

	private const float CARD_DISP_TIME = 1f;

	private const float CARD_FADE_TIME = 0.25f;

	private const float PKIDO_TIME = 0.25f;

	private const int ALL_DISP = 4;

	private int allDisp;

	/// <summary>
	/// Start while opening, LoopStart during the symbol loop, LoopEnd while closing, Finish when
	/// the run is over.
	/// </summary>
	private Task_Pane12.State state;

	[SerializeField]
	private Image[] symbolImage;

	[SerializeField]
	private Text symbolTitle;

	[SerializeField]
	private Image selectedPoint;

	[SerializeField]
	private Image pointLight;

	private bool isClose;

	[SerializeField]
	private GameObject btnExit;

	[SerializeField]
	private GameObject pressed;

	[SerializeField]
	private GameObject Fx;

	private bool isExitEnter;

	/// <summary>
	/// True while an exit press is held; a Cancel or Submit release closes the pane only while this
	/// is still set.
	/// </summary>
	private bool isExitDown;

	/// <summary>
	/// Anchored position of the point for each symbolIndex, including index 4.
	/// </summary>
	private Vector2[] lightPos = new Vector2[]
	{
		new Vector2(-183.9f, 159.5f),
		new Vector2(61.7f, -46.1f),
		new Vector2(61.7f, 159.5f),
		new Vector2(-131.6f, 60f),
		new Vector2(-2.4f, 60f)
	};

	private bool isInit;

	public enum State
	{
		Start,
		LoopStart,
		LoopEnd,
		Finish
	}
}
