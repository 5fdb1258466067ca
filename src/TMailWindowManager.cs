/*
 * Drives the mail-sending window. It wraps the desktop's mailWindow, fills its labels in the
 * current language, copies the title of a received mail into the sent-mail fields, and opens or
 * closes the window with a sound. Awake publishes the component as Instance, and every static
 * method goes through it, so Init must run before any call that touches window. LockOnTitle turns
 * a row index into a lock-on rectangle over one title row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TMailWindowManager : MonoBehaviour {
	public static TMailWindowManager Instance;

	private FilmWindowBase window;

	[SerializeField] private Text header;
	[SerializeField] private Text date;
	[SerializeField] private Text sender;
	[SerializeField] private Text subject;
	[SerializeField] private Text sendedDate;
	[SerializeField] private Text sendedSender;
	[SerializeField] private Text sendedSubject;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Sizes the window to 1344 by 720 and picks Japanese or English captions.
	/// </summary>
	public void _Init() {
		window = DesktopManager.Instance.mailWindow;
		window._SetWH(1344.0f,720.0f,true);

		if(SystemManager.GetLanguage() == LANGUAGE.NIHONGO) {
			date.text = "送信日時";
			sender.text = "宛先";
			subject.text = "件名";
			header.text = "メール送信";
		} else {
			date.text = "DATE";
			sender.text = "TO";
			subject.text = "SUBJECT";
			header.text = "Send Mail";
		}
	}

	public static void SetTitleData(int _funcnum) {
		// Scans mails in index order and stops at the first RECIEVE-type mail with a matching
		// function number; if none matches, the sent fields keep their previous text.
		for(int i=0;i<MailManager.GetDataNum();i++) {
			if(MailManager.GetMailType(i)!=MailManager.TMAIL_TYPE.RECIEVE)continue;

			if(MailManager.GetMailFuncNum(i)==_funcnum) {
				Instance.sendedDate.text = MailManager.GetMailTitleDate(i);

				if(SystemManager.GetLanguage() == LANGUAGE.NIHONGO) {
					Instance.sendedSender.text = MailManager.GetMailTitleSender(i,true);
					Instance.sendedSubject.text = MailManager.GetMailTitleSubject(i,true);

				} else {
					Instance.sendedSender.text = MailManager.GetMailTitleSender(i,false);
					Instance.sendedSubject.text = MailManager.GetMailTitleSubject(i,false);

				}
				break;
			}
		}
	}

	public static FilmWindowBase.State GetWindowState() {
		return Instance.window.GetState();
	}

	public static void SetWindowAllocPos(FilmWindowBase.ALLOC_POS _alloc) {
		Instance.window._SetAllocPos(_alloc);
	}

	public static void LockOnTitle(int _index) {
		Vector2 pos = Instance.window.GetWindowXY();

		float yy = 0.0f;

		// Row offsets exist for indices 0 to 4; any other index leaves yy at 0.
		switch(_index) {
		case 0:yy = -270.0f;break;
		case 1:yy = -358.0f;break;
		case 2:yy = -446.0f;break;
		case 3:yy = -533.0f;break;
		case 4:yy = -628.0f;break;
		}

		float w = 1152.0f;
		float h = 72.0f;

		// Example: index 1 with the window at (100, 50) gives x 192 and y -50 - 358 - 72 - 6 =
		// -486 before the SilverCalc conversions.
		float xx = SilverCalc.LockonOriginX(pos.x + 104.0f - 12.0f);
		float yy2 = SilverCalc.LockonOriginY(-1.0f * pos.y + yy - h - 6.0f);

		Rect rect = new Rect(xx,yy2,w,h);

		SilverLockonManager.Lockon(rect);
	}

	public static void Init() {
		Instance._Init();
	}

	public static void Open() {
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2",1.0f,1.0f);
		// Open and OpenB differ only in whether the window's _Open or _OpenB runs.
		Instance.StartCoroutine(OpenC(false));
	}

	public static void OpenB() {
		SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2",1.0f,1.0f);
		Instance.StartCoroutine(OpenC(true));
	}

	private static IEnumerator OpenC(bool block) {
		if(block) {
			Instance.StartCoroutine(Instance.window._OpenB());
		} else {
			Instance.StartCoroutine(Instance.window._Open());
		}

		// If the window never reaches WINDOW_OPENED, this coroutine keeps waiting every frame.
		while(Instance.window.GetState()!=FilmWindowBase.State.WINDOW_OPENED) {
			yield return null;
		}

		RectTransform rectTrans = Instance.gameObject.GetComponent<RectTransform>();
		// Each completed open adds 0.0001 to both anchorMax components, so repeated opens
		// accumulate the offset.
		rectTrans.anchorMax = rectTrans.anchorMax + new Vector2(0.0001f,0.0001f);

		yield break;
	}

	public static void Close() {
		SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE",1.0f,1.0f);
		// Close and CloseB start the window's close coroutine without waiting for it to finish.
		Instance.StartCoroutine(Instance.window._Close());
	}

	public static void CloseB() {
		SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE",1.0f,1.0f);
		Instance.StartCoroutine(Instance.window._CloseB());
	}
}
