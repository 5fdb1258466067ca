/*
 * Drives one chat window through static calls on the instance that Awake stores. _Init must run
 * before the other calls: it takes the desktop's mail window, sizes it and sets its title by
 * language. Open, OpenB, Close and CloseB each play a sound and start that window's own open or
 * close coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChatWindowManager : MonoBehaviour
{
	public static ChatWindowManager Instance;

	private FilmWindowBase window;

	[SerializeField]
	private Text title;

	/// <summary>
	/// Static, so the number recorded by the last completed OpenB outlasts this instance; it is set
	/// only after the window reports opened.
	/// </summary>
	private static int openFuncNo = -1;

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

	public void _Init()
	{
		window = DesktopManager.Instance.mailWindow;
		window._SetWH(1344f, 720f, true);
		if (SystemManager.GetLanguage() == SystemManager.LANGUAGE.JPN)
		{
			title.text = "チャットルームへ";
		}
		else
		{
			title.text = "a la Sala de Chat";
		}
	}

	public static FilmWindowBase.State GetWindowState()
	{
		// Until its Init takes it, the window it opens in: the desktop's mail window.
		if (Instance == null || Instance.window == null) return DesktopManager.Instance.mailWindow.GetState();
		return Instance.window.GetState();
	}

	public static void SetWindowAllocPos(FilmWindowBase.ALLOC_POS _alloc)
	{
		Instance.window._SetAllocPos(_alloc);
	}

	public static void Init()
	{
		Instance._Init();
	}

	public static void Open()
	{
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f, 1f);
		Instance.StartCoroutine(Instance.window._Open());
	}

	public static void OpenB(int _funcnum)
	{
		Instance.StartCoroutine(Instance._OpenB(_funcnum));
	}

	private IEnumerator _OpenB(int _funcnum)
	{
		// Blocks scripts for the whole open; the returned value is handed back to SetBlock(false,
		// ...) once the window is open.
		int i = ScriptManager.SetBlock(true, -1);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1f, 1f);
		Instance.StartCoroutine(Instance.window._OpenB());
		// Waits one frame at a time until the window reports opened, so openFuncNo is set and the
		// block released only after that.
		while (Instance.window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		openFuncNo = _funcnum;
		ScriptManager.SetBlock(false, i);
		yield return null;
	}

	public static void Close()
	{
		SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE", 1f, 1f);
		Instance.StartCoroutine(Instance.window._Close());
	}

	public static void CloseB()
	{
		SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE", 1f, 1f);
		Instance.StartCoroutine(Instance.window._CloseB());
	}
}
