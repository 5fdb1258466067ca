/*
 * Shows dialogue from MessageManager in a framed window, either as animated lines drawn one at a
 * time or as one scrolled block that a button press dismisses. Static entry points such as Speak,
 * Left, KeepOpen and the size setters act on the Instance set in Awake, and most of them start
 * coroutines on it. _Speak holds the calling script through ScriptManager blocks and sizes the
 * window. SetData then fills pooled SilverMessageLine objects, and _Draw opens the window and face
 * and draws the lines, scrolling or wiping when they overflow. lineStart, lineCount and lineNum
 * record which pooled lines hold text, while chrNo and lineNo walk the per-character sound list
 * and the per-line wait list.
 */
using DG.Tweening;
using SilverMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class MessageWindowManager : Common.WindowGeneric<MessageWindowManager.WindowType>
{
	/// <summary>
	/// Awake resets the static mode to NORMAL.
	/// </summary>
	public enum MODE
	{
		NORMAL,
		MAIL_WRITE
	}

	/// <summary>
	/// Names the message window's own closed WindowGeneric type, whose statics hold its window.
	/// </summary>
	public enum WindowType
	{
	}

	/// <summary>
	/// MANUALWINSIZE uses winSize from SetSrfWinSize or SetSrfWinSize2. AUTOWINSIZE measures every
	/// message up to the one that closes the window, and AUTOWINSIZE_FIRST measures only the first
	/// of them (see FitSizeToText).
	/// </summary>
	public enum WINSIZE
	{
		SRF_MANUALWINSIZE,
		SRF_AUTOWINSIZE_FIRST,
		SRF_AUTOWINSIZE
	}

	private const float AUTO_SCROLL_SPEED = 4f;

	private const int MOJI_START_X = 2;

	private const int MOJI_START_Y = 4;

	private const int DEF_MOJI_W = 13;

	private const int DEF_MOJI_H = 30;

	private const int SRFUNDERBAR_INTERVAL = 2;

	private const int SRFCURSOR_DEF_W = 6;

	/// <summary>
	/// Every static member that reaches the window goes through this, so Awake must have run before
	/// any of them is called.
	/// </summary>
	public static MessageWindowManager Instance;

	public static float telePitch;

	public static bool fastMode;

	public static MODE mode;

	[SerializeField]
	private SilverMessageLine messageLine;

	private Common.MonoList<SilverMessageLine> messageLineList;

	[SerializeField]
	private Image hideImage;

	[SerializeField]
	private Image hideImage2;

	[SerializeField]
	private RectTransform messageRoot;

	[SerializeField]
	private VerticalLayoutGroup messageLineContainer;

	private RectTransform msgLineContainerRect;

	[SerializeField]
	private SilverScrollMail scrollText;

	[SerializeField]
	private WINSIZE winSizeMode;

	[SerializeField]
	private LetterSpacing scrollTextSpacing;

	private int lineNum;

	/// <summary>
	/// Index in messageLineList of the first line of the current message; lines before it still
	/// hold earlier text in the same window.
	/// </summary>
	private int lineStart;

	/// <summary>
	/// Count of pooled lines in use since the last close, including those of earlier messages. It
	/// is reset to 0 when the window opens afresh or closes.
	/// </summary>
	private int lineCount;

	private bool keepOpen;

	public string messageTag;

	public MessageManager.MessageData message;

	/// <summary>
	/// Next index into message.seList, advanced by each _GetChrSENum call.
	/// </summary>
	private int chrNo;

	/// <summary>
	/// Next index into message.intervalList, advanced by _GetLineInterval.
	/// </summary>
	private int lineNo;

	private Vector2 winSize;

	/// <summary>
	/// A negative component means no limit is set; the clamps then fall back to 1728 by 1152 for
	/// the maximum, and Mathf.Max with -1 leaves the value unchanged for the minimum.
	/// </summary>
	private Vector2 winMaxSize = new Vector2(-1f, -1f);

	private Vector2 winMinSize = new Vector2(-1f, -1f);

	public static string[] addTag;

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		// The serialized messageLine is the prototype that the pooled list copies.
		messageLineList = new Common.MonoList<SilverMessageLine>(messageLine);
		messageLineList.keepAliveCount = 5;
		msgLineContainerRect = messageLineContainer.GetComponent<RectTransform>();
		window.AddChild(messageRoot, true);
		window.setFrameType(FilmWindowBase.FrameType.WINDOW_MESSAGE);
		window.SetFrameColor(Color.red);
		window.SetPriority(256);
		mode = MODE.NORMAL;
		scrollText.Hide();
	}

	private IEnumerator SetData()
	{
		// Both language texts get the name literal replaced by the player's name, whichever
		// language is showing.
		if (SilverUser.UserName.Value != null && SilverUser.UserName.Value != string.Empty)
		{
			message.messageJP = message.messageJP.Replace("\u30a2\u30ad\u30e9", SilverUser.UserName.Value);
			message.messageEN = message.messageEN.Replace("Akira", SilverUser.UserName.Value);
		}
		if (message.deletePeriod)
		{
			message.messageJP = message.messageJP.Replace("\u3001", "\u3000");
		}
		if (message.windowOpen || window.GetState() == FilmWindowBase.State.WINDOW_CLOSED)
		{
			lineCount = 0;
			hideImage.color = new Color(0f, 0f, 0f, 1f);
			hideImage.gameObject.SetActive(true);
		}
		// If a different speaker talks into an already open window, the old face is closed and the
		// old lines are wiped first.
		if (!message.windowOpen && window.GetState() == FilmWindowBase.State.WINDOW_OPENED && FaceManager.Instance.oldTag != message.chrName)
		{
			FaceManager.Close(FaceManager.Instance.oldTag);
			yield return AnimClear2();
			Clear();
			hideImage.color = new Color(0f, 0f, 0f, 1f);
			hideImage.gameObject.SetActive(true);
		}
		hideImage2.gameObject.SetActive(false);
		string[] lines = null;
		if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
		{
			// Splits on the two characters backslash and n, not on a real newline, since the
			// message data holds escape sequences as text.
			lines = message.messageJP.Split(new string[1] { "\\n" }, StringSplitOptions.None);
		}
		else if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
		{
			lines = message.messageEN.Split(new string[1] { "\\n" }, StringSplitOptions.None);
		}
		lineStart = lineCount;
		lineCount += lines.Length;
		// A trailing separator leaves an empty last piece that is not counted. For example,
		// "a\nb\n" splits into three pieces but adds 2 to lineCount.
		if (lines[lines.Length - 1] == string.Empty)
		{
			lineCount--;
		}
		// Grows or shrinks the pool to lineCount, so earlier lines at indices below lineStart keep
		// their objects.
		messageLineList.Adjust(lineCount);
		yield return null;
		Debug.Log("lineStart : " + lineStart);
		Debug.Log("lineCount : " + lineCount);
		for (int i = lineStart; i < lineCount; i++)
		{
			SilverMessageLine _msgLine = messageLineList[i];
			_msgLine.SetData(lines[i - lineStart]);
			yield return null;
		}
		if (winSizeMode == WINSIZE.SRF_MANUALWINSIZE)
		{
			SetWH(winSize.x, winSize.y);
			// With scrollOutDelete set and earlier lines still showing, the new lines are made
			// visible briefly to measure the container's full preferred height. If that is taller
			// than the window, the old lines are wiped before drawing starts.
			if (window.GetState() == FilmWindowBase.State.WINDOW_OPENED && lineStart > 0 && messageLineList[lineStart - 1].IsVisible() && message.scrollOutDelete)
			{
				for (int k = lineStart; k < lineCount; k++)
				{
					messageLineList[k].Visible(true);
				}
				yield return null;
				LayoutRebuilder.ForceRebuildLayoutImmediate(msgLineContainerRect);
				float preferredHeight = LayoutUtility.GetPreferredHeight(msgLineContainerRect);
				for (int j = lineStart; j < lineCount; j++)
				{
					messageLineList[j].Visible(false);
				}
				if (preferredHeight > winSize.y)
				{
					yield return AnimClear();
					Clear();
					hideImage.color = new Color(0f, 0f, 0f, 0f);
					hideImage.gameObject.SetActive(false);
				}
			}
		}
		// Text from lineStart onward is hidden so that _Draw can reveal it line by line.
		for (int l = lineStart; l < messageLineList.Count; l++)
		{
			messageLineList[l].TextVisible(false);
		}
		hideImage.color = new Color(0f, 0f, 0f, 0f);
		hideImage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Extra tags are only read by the scroll branch of _Speak, which appends their text after the
	/// main message.
	/// </summary>
	public static void Speak(string tag, params string[] _addTag)
	{
		addTag = _addTag;
		Instance.StartCoroutine(Instance._Speak(tag));
	}

	/// <summary>
	/// A call with only a tag binds to this overload, not the params one. It clears addTag so extra
	/// tags from an earlier call are not appended.
	/// </summary>
	public static object Speak(string tag)
	{
		addTag = null;
		Instance.StartCoroutine(Instance._Speak(tag));
		return null;
	}

	private int speaking;

	// The scripts that have a line spoken, once for each such line.
	private readonly List<int> speakingScripts = new List<int>();

	private IEnumerator _Speak(string tag)
	{
		// The script that speaks this line is held until the line has been read, also while the
		// line waits for the one before it.
		int script = ScriptManager.GetNowFunc();
		// SetBlock returns an id, and the same id is passed back when the block is released. The
		// value -1 marks that no hold was taken because no script was stepping.
		int held = ScriptManager.IsStepping() ? ScriptManager.SetBlock(true) : -1;
		// A line asked for outside a script while another is spoken waits for it, so the lines a
		// coroutine speaks in a row follow one another (a script is held by each line it speaks).
		if (!ScriptManager.IsStepping())
		{
			while (speaking > 0)
			{
				yield return null;
			}
		}
		else
		{
			// The lines that one script speaks in one step follow one another; other scripts'
			// lines are spoken beside them.
			while (speakingScripts.Contains(script))
			{
				yield return null;
			}
		}
		// Both counters are released only after the window has closed (scroll branch) or _Draw has
		// finished (line branch).
		speaking++;
		speakingScripts.Add(script);
		message = MessageManager.GetData(tag);
		messageTag = tag;
		// For speakers other than NARRA and SYSTEM, both punctuation characters become the
		// ideographic space U+3000.
		if (message.deletePeriod && message.chrName != "NARRA" && message.chrName != "SYSTEM")
		{
			message.messageJP = message.messageJP.Replace("\u3001", "\u3000");
			message.messageJP = message.messageJP.Replace("\u3002", "\u3000");
		}
		chrNo = 0;
		lineNo = 0;
		if (message.scroll)
		{
			int _block = ScriptManager.SetBlock(true);
			ActivateScrollMessage();
			string str = string.Empty;
			if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
			{
				str = message.messageJP;
			}
			else if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
			{
				str = message.messageEN;
			}
			if (addTag != null)
			{
				for (int i = 0; i < addTag.Length; i++)
				{
					// Each appended tag replaces message, so message holds the last tag's data
					// once this loop ends.
					message = MessageManager.GetData(addTag[i]);
					if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
					{
						str += message.messageJP;
					}
					else if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
					{
						str += message.messageEN;
					}
				}
			}
			if (SilverUser.UserName.Value != null && SilverUser.UserName.Value != string.Empty)
			{
				if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
				{
					str = str.Replace("\u30a2\u30ad\u30e9", SilverUser.UserName.Value);
				}
				else if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
				{
					str = str.Replace("Akira", SilverUser.UserName.Value);
				}
			}
			// Two full-width characters are swapped for other glyphs before display.
			str = str.Replace("\uff04", "\u2500");
			str = str.Replace("\uffe5", "\u2661");
			hideImage.color = new Color(0f, 0f, 0f, 0f);
			hideImage.gameObject.SetActive(false);
			hideImage2.gameObject.SetActive(false);
			if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
			{
				scrollTextSpacing.spacing = 8f;
			}
			else
			{
				scrollTextSpacing.spacing = 2f;
			}
			// Backslash-n becomes a real newline, and the other control pairs (\k, \c, \i, \s) are
			// stripped, since the scrolled text has no per-line handling.
			scrollText.SetText(str.Replace("\\n", "\n").Replace("\\k", string.Empty).Replace("\\c", string.Empty)
				.Replace("\\i", string.Empty)
				.Replace("\\s", string.Empty));
			yield return null;
			if (winSizeMode == WINSIZE.SRF_MANUALWINSIZE)
			{
				SetWH(winSize.x, winSize.y);
			}
			else
			{
				// In auto modes the window takes the measured text size, clamped to at most
				// winMaxSize (or 1728 by 1152 when unset) and at least winMinSize.
				winSize.x = scrollText.GetWidth();
				winSize.y = scrollText.GetHeight();
				winSize.x = Mathf.Min((!(winMaxSize.x > 0f)) ? 1728f : winMaxSize.x, winSize.x);
				winSize.x = Mathf.Max(winMinSize.x, winSize.x);
				winSize.y = Mathf.Min((!(winMaxSize.y > 0f)) ? 1152f : winMaxSize.y, winSize.y);
				winSize.y = Mathf.Max(winMinSize.y, winSize.y);
				SetWH(winSize.x, winSize.y);
			}
			Open();
			while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
			{
				yield return null;
			}
			scrollText.TextVisible();
			// Waits for a press of either button and then for a release, so the press does not
			// carry into whatever reads input next.
			while (!SilverInput.GetButtonDown("movemenuback") && !SilverInput.GetButtonDown("SubmitKeyOnly"))
			{
				yield return null;
			}
			while (!SilverInput.GetButtonUp("movemenuback") && !SilverInput.GetButtonUp("SubmitKeyOnly"))
			{
				yield return null;
			}
			scrollText.TextHide();
			Close();
			while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
			{
				yield return null;
			}
			speaking--;
			speakingScripts.Remove(script);
			ScriptManager.SetBlock(false, _block);
			if (held != -1)
			{
				ScriptManager.SetBlock(false, held);
			}
			yield break;
		}
		ActivateLineMessage();
		int _block2 = ScriptManager.SetBlock(true);
		// Auto sizing is done only when the window is about to open, so later messages in an open
		// window keep its current size.
		if (winSizeMode == WINSIZE.SRF_AUTOWINSIZE || winSizeMode == WINSIZE.SRF_AUTOWINSIZE_FIRST)
		{
			MessageManager.MessageData messageData = MessageManager.GetData(tag);
			if (messageData.windowOpen || window.GetState() == FilmWindowBase.State.WINDOW_CLOSED)
			{
				FitSizeToText(tag);
			}
		}
		// SetData must finish before _Draw, because _Draw reads the lineStart, lineCount and
		// hidden lines it prepares.
		yield return SetData();
		yield return _Draw();
		speaking--;
		speakingScripts.Remove(script);
		ScriptManager.SetBlock(false, _block2);
		if (held != -1)
		{
			ScriptManager.SetBlock(false, held);
		}
	}

	private void ActivateScrollMessage()
	{
		ScrollMessageActive(true);
		LineMessageActive(false);
	}

	private void ActivateLineMessage()
	{
		ScrollMessageActive(false);
		LineMessageActive(true);
	}

	private void LineMessageActive(bool value)
	{
		if (msgLineContainerRect.gameObject.activeSelf != value)
		{
			msgLineContainerRect.gameObject.SetActive(value);
		}
	}

	private void ScrollMessageActive(bool value)
	{
		if (value)
		{
			scrollText.Show();
		}
		else
		{
			scrollText.Hide();
		}
	}

	private IEnumerator _Draw()
	{
		// A message that continues in an open window only brings up its speaker's face. Otherwise
		// the scroll offset is reset, window placement is recomputed, and the window is opened (or
		// flashed with AnimClear2 if already open).
		if (!message.windowOpen && window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			FaceManager.Open(message.chrName, false);
		}
		else
		{
			msgLineContainerRect.anchoredPosition = Vector2.zero;
			FilmWindowManager.ReAlloc();
			while (FilmWindowManager.IsAllocMove())
			{
				yield return null;
			}
			if (window.GetState() == FilmWindowBase.State.WINDOW_OPENED)
			{
				FaceManager.SetWindowType(FilmWindowBase.FrameType.WINDOW_FACE);
				FaceManager.Open(message.chrName);
				yield return AnimClear2();
			}
			else
			{
				Debug.Log("winsize" + winSize.x + " , " + winSize.y);
				Open();
				FaceManager.SetWindowType(FilmWindowBase.FrameType.WINDOW_FACE);
				FaceManager.Open(message.chrName);
				while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
				{
					yield return null;
				}
			}
		}
		// prevMinY is the local bottom of the last drawn line, which grows more negative downward.
		// It starts at 0 when nothing is showing above lineStart.
		float prevMinY = 0f;
		if (lineStart > 0 && messageLineList[lineStart - 1].IsVisible())
		{
			prevMinY = messageLineList[lineStart - 1].GetLocalMinY();
		}
		int drawCount = lineCount;
		for (int i = lineStart; i < drawCount; i++)
		{
			lineNum = i;
			SilverMessageLine _msgLine = messageLineList[i];
			if (i > 0)
			{
				// Checks whether the next line would fall below the window. For example, with
				// prevMinY -60, spacing 10 and line height 30, nextMinY is -100. If winSize.y is
				// 90, the container slides up by 40.
				float nextMinY = prevMinY - messageLineContainer.spacing - _msgLine.GetHight();
				if (nextMinY < 0f - winSize.y)
				{
					float progress = 0f;
					float x = msgLineContainerRect.anchoredPosition.x;
					float y = msgLineContainerRect.anchoredPosition.y;
					float targetY = y + _msgLine.GetHight() + messageLineContainer.spacing;
					// Takes 15 from the pending wait entry in the per-line interval mode; see
					// LineIntervalSubTime.
					LineIntervalSubTime(15);
					while (progress < 1f)
					{
						// Progress rises by 4 per second, so each scroll step lasts about a
						// quarter of a second.
						progress += Time.deltaTime * 4f;
						msgLineContainerRect.anchoredPosition = new Vector2(x, Mathf.Lerp(y, targetY, progress));
						yield return null;
					}
				}
			}
			yield return _msgLine.Draw();
			prevMinY = messageLineList[i].GetLocalMinY();
			// A line that carries a clear mark wipes the window, and the next line starts again at
			// the top.
			if (messageLineList[i].IsClearFlag())
			{
				yield return ClearMessage();
				prevMinY = 0f;
			}
		}
		if (message.windowClose)
		{
			// While KeepOpen(true) is in effect, a closing message leaves the window open;
			// KeepOpen(false) closes it later.
			if (!keepOpen)
			{
				Clear();
				lineCount = 0;
				Close();
				FaceManager.Close(message.chrName);
				while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
				{
					yield return null;
				}
			}
		}
		else if (!message.messageEndClear)
		{
			yield return ClearMessage();
		}
	}

	private IEnumerator ClearMessage()
	{
		yield return AnimClear();
		Clear();
		hideImage.color = new Color(0f, 0f, 0f, 0f);
		hideImage.gameObject.SetActive(false);
	}

	private IEnumerator AnimClear()
	{
		RectTransform rectTransform = hideImage.GetComponent<RectTransform>();
		// The cover starts one window height below and slides up to 0. Its speed is 640 × text
		// speed per second, tripled while skipping. For example, with height 320 and speed 1, the
		// slide takes half a second.
		rectTransform.anchoredPosition = new Vector2(0f, -1f * window.GetHeight());
		hideImage.color = new Color(0f, 0f, 0f, 1f);
		hideImage.gameObject.SetActive(true);
		while (rectTransform.anchoredPosition.y < 0f)
		{
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + Time.deltaTime * ((!ScriptManager.Skip) ? 1f : 3f) * SilverSettings.PropTextSpeed.GetSpeed() * 640f);
			yield return null;
		}
		rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, 0f);
	}

	private IEnumerator AnimClear2()
	{
		RectTransform rectTransform = hideImage2.GetComponent<RectTransform>();
		hideImage2.GetComponent<Outline>().effectColor = FilmWindowManager.GetFrameColor();
		hideImage2.gameObject.SetActive(true);
		// Grows the second cover from scale 0 to 1 over window.OPCLTime. If OPCLTime is 0 or less,
		// it jumps straight to full scale and hides.
		for (float srcTime = 0f; srcTime < window.OPCLTime; srcTime += Time.deltaTime)
		{
			float scale = srcTime / window.OPCLTime;
			rectTransform.localScale = new Vector3(scale, scale, scale);
			yield return null;
		}
		rectTransform.localScale = new Vector3(1f, 1f, 1f);
		hideImage2.gameObject.SetActive(false);
	}

	private void Clear()
	{
		// Only lines up to lineNum are hidden; the container's scroll offset is then reset to the
		// top.
		for (int i = 0; i <= lineNum; i++)
		{
			messageLineList[i].Visible(false);
		}
		msgLineContainerRect.anchoredPosition = Vector2.zero;
	}

	public static void SetSrfWinSizeMode(WINSIZE mode)
	{
		Instance.winSizeMode = mode;
	}

	public static void SetSrfWinSize(int w, int h)
	{
		// Applies the size at once. SetSrfWinSize2 only stores a size, which takes effect at the
		// next SetWH(winSize) call.
		Instance.winSize = new Vector2(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h));
		SetWH(Instance.winSize.x, Instance.winSize.y);
	}

	public static void SetSrfWinMaxSize(int w, int h)
	{
		// Each side is capped at 1728 by 1152 after adjustment.
		Instance.winMaxSize = new Vector2(Mathf.Min(SilverCalc.AdjustW(w), 1728f), Mathf.Min(SilverCalc.AdjustH(h), 1152f));
	}

	public static void SetSrfWinMinSize(int w, int h)
	{
		Instance.winMinSize = new Vector2(SilverCalc.AdjustW(w), SilverCalc.AdjustH(h));
	}

	public static void SetSrfWinDefMaxSize()
	{
		Instance.winMaxSize = new Vector2(-1f, -1f);
	}

	public static void SetSrfWinDefMinSize()
	{
		Instance.winMinSize = new Vector2(-1f, -1f);
	}

	public static void KeepOpen(bool flag)
	{
		if (flag)
		{
			Instance.keepOpen = true;
			return;
		}
		Instance.keepOpen = false;
		// Turning keep-open off closes the window straight away, holding scripts until the close
		// has finished.
		Instance.StartCoroutine(Instance._Close2());
	}

	private IEnumerator _Close2()
	{
		int _block = ScriptManager.SetBlock(true);
		Clear();
		lineCount = 0;
		Close();
		FaceManager.Close(message.chrName);
		while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, _block);
	}

	public static void SetSrfWinSize2(int col, int row)
	{
		// For example, 10 columns by 3 rows gives AdjustW(134) by AdjustH(100).
		Instance.winSize = new Vector2(SilverCalc.AdjustW(col * 13 + 4), SilverCalc.AdjustH(row * 30 + 8 + 2));
	}

	private void FitSizeToText(string tag)
	{
		// Element 0 must exist, because its speaker name is read below.
		MessageManager.MessageData[] messageDataUntillWindowClose = MessageManager.GetMessageDataUntillWindowClose(tag);
		string[] clearSeparator = new string[1] { "\\c" };
		string[] lineSeparator = new string[1] { "\\n" };
		float lineHeight = messageLine.GetHight();
		float totalHeight = lineHeight;
		float maxWidth = 0f;
		string chrName = messageDataUntillWindowClose[0].chrName;
		int dataCount = messageDataUntillWindowClose.Length;
		if (winSizeMode == WINSIZE.SRF_AUTOWINSIZE_FIRST)
		{
			dataCount = 1;
		}
		for (int i = 0; i < dataCount; i++)
		{
			int lineInBlock = 1;
			string[] lines;
			if (SystemManager.GetLanguage() == SystemManager.Language.JAPANESE)
			{
				// Turns a doubled separator into one holding a space, so RemoveEmptyEntries keeps
				// the blank line and it still counts toward the height.
				messageDataUntillWindowClose[i].messageJP = messageDataUntillWindowClose[i].messageJP.Replace("\\n\\n", "\\n \\n");
				lines = messageDataUntillWindowClose[i].messageJP.Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
				if (SilverUser.UserName.Value != null && SilverUser.UserName.Value != string.Empty)
				{
					for (int j = 0; j < lines.Length; j++)
					{
						lines[j] = lines[j].Replace("\u30a2\u30ad\u30e9", SilverUser.UserName.Value);
					}
				}
			}
			else
			{
				messageDataUntillWindowClose[i].messageEN = messageDataUntillWindowClose[i].messageEN.Replace("\\n\\n", "\\n \\n");
				lines = messageDataUntillWindowClose[i].messageEN.Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
				if (SilverUser.UserName.Value != null && SilverUser.UserName.Value != string.Empty)
				{
					for (int k = 0; k < lines.Length; k++)
					{
						lines[k] = lines[k].Replace("Akira", SilverUser.UserName.Value);
					}
				}
			}
			// lineInBlock counts lines since the last \c, and totalHeight keeps the tallest block.
			// For example, with lines "a", "b\c" and "c", the blocks are 1 and then 2 lines high,
			// so the height is 2 × lineHeight and "c" starts a new count of 1.
			int l = 0;
			for (int lineTotal = lines.Length; l < lineTotal; l++)
			{
				string text = lines[l];
				char[] chars = messageLine.ParseString(text);
				maxWidth = Mathf.Max(messageLine.GetWidth(chars), maxWidth);
				if (l < lines.Length || chars.Length > 0)
				{
					totalHeight = Mathf.Max((float)lineInBlock * lineHeight, totalHeight);
					if (text.Split(clearSeparator, StringSplitOptions.None).Length > 1)
					{
						lineInBlock = 0;
					}
					lineInBlock++;
				}
			}
		}
		winSize.x = maxWidth;
		// Height takes vertical padding here, while width takes the cursor's width and horizontal
		// padding after the container has been sized.
		winSize.y = totalHeight + (float)messageLineContainer.padding.bottom + (float)messageLineContainer.padding.top;
		UnityEngine.Debug.Log(winSize);
		msgLineContainerRect.sizeDelta = new Vector2(winSize.x, winSize.y);
		// A pooled cursor is parented to the container only to measure its size before Acquire is
		// called.
		SilverCursor silverCursor = Common.SimplePool.PoolItemList<SilverCursor>.Fetch();
		silverCursor.SetParent(msgLineContainerRect);
		winSize.x += silverCursor.GetSize().x + (float)messageLineContainer.padding.right + (float)messageLineContainer.padding.left;
		silverCursor.Acquire();
		Debug.Log("size fit");
		winSize.x = Mathf.Min((!(winMaxSize.x > 0f)) ? 1728f : winMaxSize.x, winSize.x);
		winSize.x = Mathf.Max(winMinSize.x, winSize.x);
		winSize.y = Mathf.Min((!(winMaxSize.y > 0f)) ? 1152f : winMaxSize.y, winSize.y);
		winSize.y = Mathf.Max(winMinSize.y, winSize.y);
		SetWH(winSize.x, winSize.y);
	}

	public static int GetChrSENum()
	{
		return Instance._GetChrSENum();
	}

	public int _GetChrSENum()
	{
		// English always returns 1. Otherwise each call returns the next seList entry, and 1 once
		// the list is used up.
		if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
		{
			return 1;
		}
		if (chrNo >= message.seList.Length)
		{
			return 1;
		}
		int[] seList = message.seList;
		int index = chrNo;
		chrNo = index + 1;
		return seList[index];
	}

	public static int GetLineInterval()
	{
		return Instance._GetLineInterval();
	}

	public int _GetLineInterval()
	{
		// When the message has fewer lines than list entries, each call returns the next entry.
		// Otherwise the first call returns entry 0, middle lines return the second-to-last entry,
		// and the final line returns the last one. For example, 4 lines with [a,b,c] give a, b, b,
		// c.
		if (lineCount - lineStart < message.intervalList.Length)
		{
			int[] intervalList = message.intervalList;
			int index = lineNo;
			lineNo = index + 1;
			return intervalList[index];
		}
		if (lineNo == 0)
		{
			int[] intervalList2 = message.intervalList;
			int index2 = lineNo;
			lineNo = index2 + 1;
			return intervalList2[index2];
		}
		if (++lineNo < lineCount - lineStart)
		{
			return message.intervalList[message.intervalList.Length - 2];
		}
		return message.intervalList[message.intervalList.Length - 1];
	}

	public void LineIntervalSubTime(int frame)
	{
		if (lineCount - lineStart < message.intervalList.Length)
		{
			// Adjusts the entry at lineNo, which is the one the next _GetLineInterval call
			// returns.
			message.intervalList[lineNo] -= frame;
		}
	}

	public static void TelePitchRand()
	{
		telePitch = UnityEngine.Random.Range(-0.25f, 0.25f);
	}

	public static float GetTelePitch()
	{
		return telePitch;
	}

	public static bool IsStringWait()
	{
		// Reads only the first pitch entry of the current message.
		return Instance.message.pitchList[0] > 0;
	}

	protected override void OnClose()
	{
		base.OnClose();
		scrollText.Hide();
	}

	public FilmWindowBase GetWindowBase()
	{
		return window;
	}

	public static void RandomFadeOut()
	{
		Instance.StartCoroutine(Instance._RandomFadeOut());
	}

	private IEnumerator _RandomFadeOut()
	{
		int _block = ScriptManager.SetBlock(true);
		bool allActive = false;
		// Each round waits this many frames, then fades one random character that can still fade.
		int waitFrames = 4;
		if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH)
		{
			waitFrames = 2;
		}
		while (!allActive)
		{
			for (int j = 0; j < waitFrames; j++)
			{
				yield return null;
			}
			bool found = true;
			int lineIndex = 0;
			int scanLine = 0;
			while (scanLine < messageLineList.Count)
			{
				for (int scanStr = 0; scanStr < messageLineList[scanLine].GetStringCount(); scanStr++)
				{
					if (messageLineList[scanLine].GetIsFade(scanStr))
					{
						found = false;
						break;
					}
				}
				if (!found)
				{
					break;
				}
				scanLine++;
			}
			while (!found)
			{
				lineIndex = UnityEngine.Random.Range(0, messageLineList.Count);
				for (int strIndex = 0; strIndex < messageLineList[lineIndex].GetStringCount(); strIndex++)
				{
					if (messageLineList[lineIndex].GetIsFade(strIndex))
					{
						found = true;
						break;
					}
				}
			}
			found = true;
			int charIndex = 0;
			int scanLine2 = 0;
			while (scanLine2 < messageLineList.Count)
			{
				for (int scanStr2 = 0; scanStr2 < messageLineList[scanLine2].GetStringCount(); scanStr2++)
				{
					if (messageLineList[scanLine2].GetIsFade(scanStr2))
					{
						found = false;
						break;
					}
				}
				if (!found)
				{
					break;
				}
				scanLine2++;
			}
			while (!found)
			{
				charIndex = UnityEngine.Random.Range(0, messageLineList[lineIndex].GetStringCount());
				for (int tries = 0; tries < messageLineList[lineIndex].GetStringCount(); tries++)
				{
					if (messageLineList[lineIndex].GetIsFade(charIndex))
					{
						found = true;
						break;
					}
				}
			}
			if (messageLineList[lineIndex].gameObject.activeSelf && messageLineList[lineIndex].GetIsFade(charIndex))
			{
				messageLineList[lineIndex].TextFadeOut(charIndex);
			}
			// The fade-out ends once GetActive reports every character of every active line faded.
			allActive = true;
			for (int line = 0; line < messageLineList.Count; line++)
			{
				for (int str = 0; str < messageLineList[line].GetStringCount(); str++)
				{
					if (messageLineList[line].gameObject.activeSelf && !messageLineList[line].GetActive(str))
					{
						allActive = false;
						break;
					}
				}
				if (!allActive)
				{
					break;
				}
			}
			yield return null;
		}
		// The script is released only after every active line has faded.
		ScriptManager.SetBlock(false, _block);
	}

	/// <summary>
	/// Speaks the tag with the window's effect on its left side, then leaves the side to the
	/// window's allocation again.
	/// </summary>
	public static void Left(string tag)
	{
		addTag = null;
		Instance.StartCoroutine(Instance._Left(tag));
	}

	/// <summary>
	/// Runs _Speak as a nested coroutine, so FX_AUTO is restored only after the whole line has been
	/// read and the window closed or cleared.
	/// </summary>
	private IEnumerator _Left(string tag)
	{
		SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		yield return _Speak(tag);
		SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
	}
}

/// <summary>
/// The name the message lines give the window's own mode.
/// </summary>
public static class MessageWindowManagerNames
{
	/// <summary>
	/// A C# static extension member on the enum type, so MODE.WINDOW can be written and yields
	/// NORMAL.
	/// </summary>
	extension(MessageWindowManager.MODE)
	{
		public static MessageWindowManager.MODE WINDOW => MessageWindowManager.MODE.NORMAL;
	}
}
