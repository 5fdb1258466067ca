/*
 * Shows a lock-on frame with a name label that fades in and out beside it. Draw stops any running
 * fade and redraws the frame through SilverLockonCursor. It then hides every label, picks one of
 * four side indices into Texts from the face data or the NamePos override, and starts _Draw, which
 * fades that label over one second. posID is shared between Draw and the coroutine, and it keeps
 * its previous value when no rule below assigns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FaceFrame : MonoBehaviour {
	/// <summary>
	/// The four TEXT_ values index Texts directly, so Texts needs at least four entries in this
	/// order.
	/// </summary>
	private const int TEXT_UP = 0;
	private const int TEXT_DOWN = 1;
	private const int TEXT_LEFT = 2;
	private const int TEXT_RIGHT = 3;

	public const int NAME_POS_AUTO = -1;
	public const int NAME_POS_UP = 0;
	public const int NAME_POS_DOWN = 1;
	public const int NAME_POS_LEFT = 2;
	public const int NAME_POS_RIGHT = 3;

	[SerializeField] private SilverLockonCursor frame;
	[SerializeField] private Text[] Texts;

	private RectTransform rectTrans;

	private int posID;

	public int NamePos = -1;

	// Use this for initialization
	void Awake() {
		rectTrans = GetComponent<RectTransform>();

		for(int i=0;i<Texts.Length;i++) {
			Texts[i].gameObject.SetActive(false);
		}
	}

	public void Draw(FaceManager.FaceData faceData) {
		// Stopping first keeps an earlier fade from continuing on a label chosen by a previous
		// call.
		StopAllCoroutines();

		frame.Draw();


		for(int i=0;i<Texts.Length;i++) {
			Texts[i].gameObject.SetActive(false);
		}

		if(faceData.lockOnManual) {
			//ロックオンでウィンドウを開く場合
			Rect winRect = new Rect(0.0f,0.0f,0.0f,0.0f);

			// A window value outside these three leaves winRect at zero, so the lock-on
			// coordinates are used as they are.
			switch(faceData.window) {
				case FaceManager.LOCKONWINDOW.WINDOW_VISUAL: winRect = VisualSceneManager.GetWindowRect(0);break;
				case FaceManager.LOCKONWINDOW.WINDOW_VISUAL2: winRect = VisualSceneManager.GetWindowRect(1);break;
				case FaceManager.LOCKONWINDOW.WINDOW_VISUAL3: winRect = VisualSceneManager.GetWindowRect(2);break;
			}

			// distanceA is the room past the right edge of the box in a 1920-wide space, and
			// distanceB the room past its far vertical edge in a 1440-high space.
			float distanceA = 1920.0f - (winRect.x + faceData.lockOnX + faceData.lockOnW);
			float distanceB = 1440.0f - (winRect.y + faceData.lockOnY + faceData.lockOnH);

			// Example: window y 0, lockOnY 1000 and lockOnH 200 give distanceB 240, which is less
			// than 1000, so a wide box gets TEXT_UP.
			if(faceData.lockOnH < faceData.lockOnW) {
				//横に広い場合、上下の距離を見る
				if(distanceB < winRect.y + faceData.lockOnY) {
					posID = TEXT_UP;
				} else {
					posID = TEXT_DOWN;
				}

			} else {
				//縦に広い場合、左右の距離を見る
				if(distanceA < winRect.x + faceData.lockOnX) {
					posID = TEXT_LEFT;
				} else {
					posID = TEXT_RIGHT;
				}
			}

		} else {
			//ロックオンで無い場合
			switch(faceData.allocPos) {
			case (int)FilmWindowBase.ALLOC_POS.POS_TL:
			case (int)FilmWindowBase.ALLOC_POS.POS_L:
			case (int)FilmWindowBase.ALLOC_POS.POS_BL:
				posID = TEXT_RIGHT;
				break;
			case (int)FilmWindowBase.ALLOC_POS.POS_TR:
			case (int)FilmWindowBase.ALLOC_POS.POS_R:
			case (int)FilmWindowBase.ALLOC_POS.POS_BR:
				posID = TEXT_LEFT;
				break;
			case (int)FilmWindowBase.ALLOC_POS.POS_T:
				posID = TEXT_DOWN;
			break;
			case (int)FilmWindowBase.ALLOC_POS.POS_B:
				posID = TEXT_UP;
			break;
			case (int)FilmWindowBase.ALLOC_POS.POS_MR:
			case (int)FilmWindowBase.ALLOC_POS.POS_WINDOW:
				posID = TEXT_LEFT;
				break;
			case (int)FilmWindowBase.ALLOC_POS.POS_WINDOW2:
			case (int)FilmWindowBase.ALLOC_POS.POS_ML:
				posID = TEXT_RIGHT;
				break;
			// Other positions leave posID as an earlier call set it.
			default:break;
			}
		}

		if(NamePos != NAME_POS_AUTO) {
			// NamePos is used as the index unchecked, so only 0 to 3 are valid.
			posID = NamePos;
		}

		string name = SystemManager.GetLanguage() == LANGUAGE.NIHONGO ? faceData.nameJP : faceData.nameEN;

		StartCoroutine(_Draw(name));
	}

	private IEnumerator _Draw(string name) {
		Texts[posID].text = name;
		Texts[posID].color = new Color(1.0f,1.0f,1.0f,0.0f);
		Texts[posID].gameObject.SetActive(true);

		float time = 0.0f;

		float limit = 1.0f;
		while(time < limit) {
			// PingPong with length 0.5 raises alpha from 0 to 0.5 over the first half second and
			// brings it back to 0 by one second; at time 0.25 and at 0.75 alpha is 0.25.
			Texts[posID].color = new Color(1.0f,1.0f,1.0f,Mathf.PingPong(time,0.5f / limit));
			time = time + Time.deltaTime;
			yield return null;
		}

		Texts[posID].gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the frame is hidden; a running label fade continues until it ends.
	/// </summary>
	public void Hide() {
		frame.Hide();
	}
}
