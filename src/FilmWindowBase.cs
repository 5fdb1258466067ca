using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One framed window on the 1920x1440 screen. Positions are screen pixels with y growing downward;
/// x and y name the corner picked by the base position. Open, close, move, size and fades run as
/// coroutines on this component, and GetState tells the scripts waiting on them where it stands.
/// The content goes under the mask object; the frame, the fade cover and the optional effect sit
/// around it.
/// </summary>
public class FilmWindowBase : MonoBehaviour
{
	public enum FX_POS
	{
		FX_AUTO,
		FX_NONE,
		FX_LEFT,
		FX_RIGHT
	}

	/// <summary>
	/// WINDOW_CLOSED is also the state of a window never opened. WINDOW_MOVE covers any move or size
	/// change in progress.
	/// </summary>
	public enum State
	{
		WINDOW_CLOSED,
		WINDOW_OPEN,
		WINDOW_OPENED,
		WINDOW_CLOSE,
		WINDOW_MOVE
	}

	/// <summary>
	/// The WINDOW_ALLOC_POS values are the corners FilmWindowManager hands out. The POS values
	/// number the portrait slots around the message window in the order of FilmWindowManager's
	/// FACE_MES*_POS ids (LU LC LD RU RC RD UL UC UR DL DC DR).
	/// </summary>
	public enum ALLOC_POS
	{
		POS_TL = 0,
		POS_L,
		POS_BL,
		POS_TR,
		POS_R,
		POS_BR,
		POS_ML,
		POS_T,
		POS_MR,
		POS_WINDOW2,
		POS_B,
		POS_WINDOW,

		WINDOW_ALLOC_POS_FREE,
		WINDOW_ALLOC_POS_LU,
		WINDOW_ALLOC_POS_RU,
		WINDOW_ALLOC_POS_LD,
		WINDOW_ALLOC_POS_RD
	}

	/// <summary>
	/// How the window opens and closes: the L/R styles unfold it sideways, the U/D styles
	/// vertically, TV first sideways then vertically, the others both ways at once.
	/// </summary>
	public enum OPCL
	{
		WINOPCL_DEFAULT_ID,
		WINOPCL_DO_UC,
		WINOPCL_UO_UC,
		WINOPCL_LO_RC,
		WINOPCL_LO_LC,
		WINOPCL_CENTER_ER,
		WINOPCL_TV
	}

	public enum FrameType
	{
		WINDOW_MESSAGE,
		WINDOW_FACE,
		WINDOW_3D
	}

	public enum BASE_POS
	{
		BASE_POS_UL,
		BASE_POS_UR,
		BASE_POS_DL,
		BASE_POS_DR
	}

	/// <summary>
	/// Frames an open, close, move or size takes unless SetOpclFrame says otherwise.
	/// </summary>
	private const int OPCL_FRAME_DEFAULT = 15;

	/// <summary>
	/// The effect drawn beside the frame; only a prefab sets it, and a window without one shows no
	/// effect.
	/// </summary>
	[SerializeField]
	private TELRIMEX.WindowFx fx;

	public float width;
	public float height;
	public FX_POS fxPos = FX_POS.FX_AUTO;

	private RectTransform rectTrans;
	private RectTransform body;
	private RectTransform mask;
	private Common.RectFrame frame;
	private Image fade;

	private State state = State.WINDOW_CLOSED;
	private FrameType frameType = FrameType.WINDOW_MESSAGE;
	private ALLOC_POS allocPos = ALLOC_POS.WINDOW_ALLOC_POS_LU;
	private BASE_POS basePos = BASE_POS.BASE_POS_UL;
	private OPCL opcl = OPCL.WINOPCL_DEFAULT_ID;
	private bool autoPosition = true;
	private int priority;
	private int opclFrame = OPCL_FRAME_DEFAULT;
	private float posX;
	private float posY;

	/// <summary>
	/// Raised from Active whenever the window object turns on or off.
	/// </summary>
	private Action<bool> onActiveStateChange;

	/// <summary>
	/// Bumped by each open or close, so an older one still running gives way to the newest.
	/// </summary>
	private int opclCount;

	/// <summary>
	/// Until this time a move or size change is under way and GetState reports WINDOW_MOVE. Kept
	/// as a time, so a move whose coroutine is stopped does not leave the window moving.
	/// </summary>
	private float moveEndTime = -1f;

	public float OPCLTime
	{
		get { return opclFrame / 60f; }
	}

	public static FilmWindowBase BuildInstance()
	{
		GameObject obj = new GameObject(typeof(FilmWindowBase).ToString());
		obj.AddComponent<RectTransform>();
		return obj.AddComponent<FilmWindowBase>();
	}

	void Awake()
	{
		rectTrans = GetComponent<RectTransform>();
		if (rectTrans == null)
		{
			rectTrans = gameObject.AddComponent<RectTransform>();
		}
		// Anchored at the parent's upper left, so anchoredPosition is (left, -top) plus half the size.
		rectTrans.anchorMin = new Vector2(0f, 1f);
		rectTrans.anchorMax = new Vector2(0f, 1f);

		body = BuildPart("Body");
		body.SetParent(rectTrans, false);
		mask = BuildPart("Mask");
		mask.SetParent(body, false);
		frame = new GameObject("Frame").AddComponent<Common.RectFrame>();
		frame.rectTransform.SetParent(body, false);
		Stretch(frame.rectTransform);
		fade = new GameObject("Fade").AddComponent<Image>();
		fade.rectTransform.SetParent(body, false);
		Stretch(fade.rectTransform);
		fade.color = new Color(0f, 0f, 0f, 0f);
		fade.raycastTarget = false;

		if (fx != null)
		{
			fx.transform.SetParent(body, false);
		}
		// A window starts closed: nothing of it shows until the first open.
		body.localScale = new Vector3(0f, 0f, 1f);
		ApplyRect();
	}

	private static RectTransform BuildPart(string name)
	{
		RectTransform part = new GameObject(name).AddComponent<RectTransform>();
		Stretch(part);
		return part;
	}

	private static void Stretch(RectTransform part)
	{
		part.anchorMin = Vector2.zero;
		part.anchorMax = Vector2.one;
		part.sizeDelta = Vector2.zero;
		part.anchoredPosition = Vector2.zero;
	}

	//------------------------------------------------------------------ object

	/// <summary>
	/// Listeners hear only real changes, so turning on a window already on tells nobody.
	/// </summary>
	public void Active(bool flag)
	{
		if (gameObject.activeSelf == flag)
		{
			return;
		}
		gameObject.SetActive(flag);
		if (onActiveStateChange != null)
		{
			onActiveStateChange(flag);
		}
	}

	public void RegisterOnActiveStateChange(Action<bool> listener)
	{
		onActiveStateChange += listener;
	}

	public void AddChild(RectTransform child, bool worldPositionStays = false)
	{
		child.SetParent(mask, worldPositionStays);
	}

	public GameObject GetMaskObject()
	{
		return mask.gameObject;
	}

	public RectTransform GetChildRectTrans()
	{
		return mask;
	}

	//------------------------------------------------------------------ frame and effect

	/// <summary>
	/// The effect of the old type is taken down; the new one shows from the next open.
	/// </summary>
	public void setFrameType(FrameType type)
	{
		if (fx != null)
		{
			fx.removeFx(frameType);
		}
		frameType = type;
	}

	public void SetFrameColor(Color color)
	{
		frame.color = color;
		if (fx != null)
		{
			fx.SetColor(color);
		}
	}

	public void FrameHide()
	{
		frame.enabled = false;
	}

	public void FrameDisp()
	{
		frame.enabled = true;
	}

	/// <summary>
	/// NONE, LEFT and RIGHT take effect at once; AUTO leaves the side to the next allocation.
	/// </summary>
	public void SetFXPos(FX_POS pos)
	{
		fxPos = pos;
		switch (pos)
		{
			case FX_POS.FX_NONE:
				FXSetActive(false);
				break;
			case FX_POS.FX_LEFT:
				FXSetActive(true);
				FXSetLeft();
				break;
			case FX_POS.FX_RIGHT:
				FXSetActive(true);
				FXSetRight();
				break;
		}
	}

	public void FXSetActive(bool flag)
	{
		if (fx != null)
		{
			fx.SetActive(flag);
		}
	}

	public void FXSetLeft()
	{
		if (fx != null)
		{
			fx.SetLeft();
		}
	}

	public void FXSetRight()
	{
		if (fx != null)
		{
			fx.SetRight();
		}
	}

	private void ShowFx()
	{
		if (fx == null)
		{
			return;
		}
		switch (frameType)
		{
			case FrameType.WINDOW_MESSAGE:
				fx.ShowMessageFx();
				break;
			case FrameType.WINDOW_FACE:
				fx.ShowProfileFx();
				break;
		}
	}

	//------------------------------------------------------------------ placement

	public void SetPriority(int value)
	{
		priority = value;
	}

	public int GetPriority()
	{
		return priority;
	}

	public void _SetAllocPos(ALLOC_POS pos)
	{
		allocPos = pos;
	}

	public ALLOC_POS _GetAllocPos()
	{
		return allocPos;
	}

	public void _SetAutoPosition(bool flag)
	{
		autoPosition = flag;
	}

	public bool _GetAutoPosition()
	{
		return autoPosition;
	}

	public void _SetBasePos(BASE_POS pos)
	{
		basePos = pos;
	}

	public BASE_POS _GetBasePos()
	{
		return basePos;
	}

	public void _SetXY(float x, float y)
	{
		posX = x;
		posY = y;
		ApplyRect();
	}

	/// <summary>
	/// The size is kept at once, but a window on screen shows it only from its next open unless
	/// apply is set; a closed window takes it at once.
	/// </summary>
	public void _SetWH(float w, float h, bool apply = false)
	{
		width = w;
		height = h;
		if (apply || state == State.WINDOW_CLOSED)
		{
			ApplyRect();
		}
	}

	/// <summary>
	/// x and y as set, measured at the base corner.
	/// </summary>
	public Vector2 GetWindowXY()
	{
		return new Vector2(posX, posY);
	}

	public Vector2 GetWindowWH()
	{
		return new Vector2(width, height);
	}

	/// <summary>
	/// The window's upper-left corner, whatever the base corner.
	/// </summary>
	public Vector2 GetAnchoredPos()
	{
		return new Vector2(GetLeft(), GetTop());
	}

	public Rect GetWindowRect()
	{
		return new Rect(GetLeft(), GetTop(), width, height);
	}

	public float GetWidth()
	{
		return width;
	}

	public float GetHeight()
	{
		return height;
	}

	/// <summary>
	/// A move or size change under way hides the open state behind WINDOW_MOVE until it ends.
	/// </summary>
	public State GetState()
	{
		if (Time.time < moveEndTime)
		{
			return State.WINDOW_MOVE;
		}
		return state;
	}

	private float GetLeft()
	{
		if (basePos == BASE_POS.BASE_POS_UR || basePos == BASE_POS.BASE_POS_DR)
		{
			return posX - width;
		}
		return posX;
	}

	private float GetTop()
	{
		if (basePos == BASE_POS.BASE_POS_DL || basePos == BASE_POS.BASE_POS_DR)
		{
			return posY - height;
		}
		return posY;
	}

	/// <summary>
	/// Places the upper-left corner, keeping x and y measured at the base corner.
	/// </summary>
	private void SetUpperLeft(Vector2 pos)
	{
		posX = pos.x;
		posY = pos.y;
		if (basePos == BASE_POS.BASE_POS_UR || basePos == BASE_POS.BASE_POS_DR)
		{
			posX += width;
		}
		if (basePos == BASE_POS.BASE_POS_DL || basePos == BASE_POS.BASE_POS_DR)
		{
			posY += height;
		}
		ApplyRect();
	}

	private void ApplyRect()
	{
		rectTrans.sizeDelta = new Vector2(width, height);
		rectTrans.anchoredPosition = new Vector2(GetLeft() + width / 2f, -GetTop() - height / 2f);
	}

	/// <summary>
	/// Registers the window with FilmWindowManager while it is on screen. A window with an
	/// allocated corner is given that corner and the free spot the manager finds in it; a FREE
	/// window keeps its place and only counts as taken space.
	/// </summary>
	private void Allocate()
	{
		if (FilmWindowManager.Instance == null)
		{
			return;
		}
		ALLOC_POS corner = FilmWindowManager.GetOpenAlloc(this);
		if (allocPos != ALLOC_POS.WINDOW_ALLOC_POS_FREE)
		{
			allocPos = corner;
			SetUpperLeft(FilmWindowManager.SearchAllocPos(this));
		}
	}

	private void Release()
	{
		if (FilmWindowManager.Instance != null)
		{
			FilmWindowManager.Close(this);
		}
	}

	/// <summary>
	/// Called by FilmWindowManager.ReAlloc: takes the new corner and glides to the spot found in it.
	/// </summary>
	public void AllocMove(ALLOC_POS pos)
	{
		allocPos = pos;
		Vector2 to = FilmWindowManager.SearchAllocPos(this);
		Vector2 from = GetAnchoredPos();
		if (from == to)
		{
			return;
		}
		if (!gameObject.activeInHierarchy)
		{
			SetUpperLeft(to);
			return;
		}
		StartCoroutine(MoveUpperLeft(from, to));
	}

	private IEnumerator MoveUpperLeft(Vector2 from, Vector2 to)
	{
		BeginMove();
		for (float t = 0f; t < OPCLTime; t += Time.deltaTime)
		{
			SetUpperLeft(Vector2.Lerp(from, to, t / OPCLTime));
			yield return null;
		}
		SetUpperLeft(to);
	}

	private void BeginMove()
	{
		moveEndTime = Mathf.Max(moveEndTime, Time.time + OPCLTime);
	}

	//------------------------------------------------------------------ open and close

	public void SetOpclID(OPCL id)
	{
		opcl = id;
	}

	/// <summary>
	/// Frames at 60 per second; 0 opens and closes at once.
	/// </summary>
	public void SetOpclFrame(int frames)
	{
		opclFrame = frames;
	}

	/// <summary>
	/// The open or close scale for progress t (0 closed, 1 open) in the current style.
	/// </summary>
	private Vector3 OpclScale(float t)
	{
		switch (opcl)
		{
			case OPCL.WINOPCL_DO_UC:
			case OPCL.WINOPCL_UO_UC:
				return new Vector3(1f, t, 1f);
			case OPCL.WINOPCL_LO_RC:
			case OPCL.WINOPCL_LO_LC:
				return new Vector3(t, 1f, 1f);
			case OPCL.WINOPCL_TV:
				return new Vector3(Mathf.Min(1f, t * 2f), Mathf.Max(0f, t * 2f - 1f), 1f);
			default:
				return new Vector3(t, t, 1f);
		}
	}

	private IEnumerator Unfold(int count, float from, float to, float time)
	{
		for (float t = 0f; t < time && count == opclCount; t += Time.deltaTime)
		{
			body.localScale = OpclScale(Mathf.Lerp(from, to, t / time));
			yield return null;
		}
		if (count == opclCount)
		{
			body.localScale = OpclScale(to);
		}
	}

	public IEnumerator _Open()
	{
		return Open(OPCLTime);
	}

	public IEnumerator _OpenB()
	{
		int block = ScriptManager.SetBlock(true);
		heldBlocks.Add(block);
		yield return Open(OPCLTime);
		heldBlocks.Remove(block);
		ScriptManager.SetBlock(false, block);
	}

	public IEnumerator _OpenIM()
	{
		return Open(0f);
	}

	/// <summary>
	/// An open window stays as it is; one opening or closing starts over from closed.
	/// </summary>
	private IEnumerator Open(float time)
	{
		if (state == State.WINDOW_OPENED)
		{
			yield break;
		}
		int count = ++opclCount;
		state = State.WINDOW_OPEN;
		Allocate();
		ApplyRect();
		ShowFx();
		yield return Unfold(count, 0f, 1f, time);
		if (count == opclCount)
		{
			state = State.WINDOW_OPENED;
		}
	}

	/// <summary>
	/// Ends CLOSED and off the manager's list. The object stays on, so coroutines of the content
	/// under the mask go on; a closed window shows nothing since its body is folded to zero.
	/// </summary>
	private IEnumerator Fold(float time)
	{
		if (state == State.WINDOW_CLOSED)
		{
			yield break;
		}
		int count = ++opclCount;
		state = State.WINDOW_CLOSE;
		yield return Unfold(count, 1f, 0f, time);
		if (count == opclCount)
		{
			state = State.WINDOW_CLOSED;
			Release();
			if (fx != null)
			{
				fx.removeFx(frameType);
			}
		}
	}

	public IEnumerator _Close()
	{
		return Fold(OPCLTime);
	}

	public IEnumerator _CloseB()
	{
		int block = ScriptManager.SetBlock(true);
		heldBlocks.Add(block);
		yield return Fold(OPCLTime);
		heldBlocks.Remove(block);
		ScriptManager.SetBlock(false, block);
	}

	public IEnumerator _CloseIM()
	{
		return Fold(0f);
	}

	//------------------------------------------------------------------ move and size

	public IEnumerator _Move(float x, float y)
	{
		BeginMove();
		Vector2 from = GetWindowXY();
		Vector2 to = new Vector2(x, y);
		for (float t = 0f; t < OPCLTime; t += Time.deltaTime)
		{
			Vector2 pos = Vector2.Lerp(from, to, t / OPCLTime);
			_SetXY(pos.x, pos.y);
			yield return null;
		}
		_SetXY(x, y);
	}

	public IEnumerator _MoveB(float x, float y)
	{
		int block = ScriptManager.SetBlock(true);
		heldBlocks.Add(block);
		yield return _Move(x, y);
		heldBlocks.Remove(block);
		ScriptManager.SetBlock(false, block);
	}

	public IEnumerator _Size(float w, float h)
	{
		BeginMove();
		Vector2 from = GetWindowWH();
		Vector2 to = new Vector2(w, h);
		for (float t = 0f; t < OPCLTime; t += Time.deltaTime)
		{
			Vector2 size = Vector2.Lerp(from, to, t / OPCLTime);
			_SetWH(size.x, size.y, true);
			yield return null;
		}
		_SetWH(w, h, true);
	}

	public IEnumerator _SizeB(float w, float h)
	{
		int block = ScriptManager.SetBlock(true);
		heldBlocks.Add(block);
		yield return _Size(w, h);
		heldBlocks.Remove(block);
		ScriptManager.SetBlock(false, block);
	}

	//------------------------------------------------------------------ fades

	public void SetFadeAlpha(float alpha)
	{
		Color color = fade.color;
		color.a = alpha;
		fade.color = color;
	}

	public IEnumerator BlackOut(float time, bool block = true)
	{
		return Fade(new Color(0f, 0f, 0f, fade.color.a), Color.black, time, block);
	}

	public IEnumerator BlackIn(float time, bool block = true)
	{
		return Fade(new Color(0f, 0f, 0f, fade.color.a), new Color(0f, 0f, 0f, 0f), time, block);
	}

	public IEnumerator WhiteOut(float time, bool block = true)
	{
		return Fade(new Color(1f, 1f, 1f, fade.color.a), Color.white, time, block);
	}

	public IEnumerator WhiteIn(float time, bool block = true)
	{
		return Fade(new Color(1f, 1f, 1f, fade.color.a), new Color(1f, 1f, 1f, 0f), time, block);
	}

	/// <summary>
	/// Turns a black cover white.
	/// </summary>
	public IEnumerator BlackToWhiteOut(float time, bool block = true)
	{
		return Fade(Color.black, Color.white, time, block);
	}

	// The scripts that this window's open, close, move, size and fade hold until they end.
	private readonly System.Collections.Generic.List<int> heldBlocks = new System.Collections.Generic.List<int>();

	/// <summary>
	/// Stops the window's coroutines and lets go of the scripts they held: a script that waits on a
	/// fade or a move of a window stopped before its end (VisualSceneManager's Destroy and
	/// StopCoroutine stop a scene's window) goes on instead of waiting for ever.
	/// </summary>
	public new void StopAllCoroutines()
	{
		base.StopAllCoroutines();
		foreach (int block in heldBlocks)
		{
			ScriptManager.SetBlock(false, block);
		}
		heldBlocks.Clear();
	}

	/// <summary>
	/// A blocking fade holds the script until the cover reaches its colour.
	/// </summary>
	private IEnumerator Fade(Color from, Color to, float time, bool block)
	{
		int blockNo = block ? ScriptManager.SetBlock(true) : -1;
		if (block) heldBlocks.Add(blockNo);
		for (float t = 0f; t < time; t += Time.deltaTime)
		{
			fade.color = Color.Lerp(from, to, t / time);
			yield return null;
		}
		fade.color = to;
		if (block)
		{
			heldBlocks.Remove(blockNo);
			ScriptManager.SetBlock(false, blockNo);
		}
	}
}

/// <summary>
/// The other names the windows give a closed window: static members, so the enum keeps its values.
/// </summary>
public static class FilmWindowBaseNames
{
	extension(FilmWindowBase.State)
	{
		public static FilmWindowBase.State WINDOW_NONE => FilmWindowBase.State.WINDOW_CLOSED;
		public static FilmWindowBase.State NO_WINDOW => FilmWindowBase.State.WINDOW_CLOSED;
		public static FilmWindowBase.State NONE => FilmWindowBase.State.WINDOW_CLOSED;
	}
}
