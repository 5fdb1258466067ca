/*
 * Draws a lock-on cursor made of a frame and four lines over a target rect, then blinks the frame
 * until it is stopped. Each of LockOn, MoveTo and Show calls Reset and then starts _Draw in a
 * different mode. Mode 0 sweeps the lines in and then shows the frame, mode 1 moves the lines and
 * the frame from its current place together, and mode 2 shows only the frame. Hide and Reset stop
 * the endless blink loop.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using Common;

/// <summary>
/// ロックオンカーソル
/// 枠＋ライン4本で構成されてる
/// </summary>
public class SilverLockonRect : MonoRectCached {
	/// <summary>
	/// _Draw sets Started when it begins and Drawed once the frame is placed; Hide sets Hide.
	/// </summary>
	public enum State {
		Hide,
		Started,
		Move,
		Moved,
		Drawed,
	}
	public State state;

	// ------------------

	[SerializeField]
	private SilverFrame frame;

	[SerializeField]
	private Image upLine;
	[SerializeField]
	private Image downLine;
	[SerializeField]
	private Image leftLine;
	[SerializeField]
	private Image rightLine;

	/// <summary>
	/// Margin added on every side of the target, so the frame ends up 6 units wider and taller than
	/// the rect passed in.
	/// </summary>
	float sizeOffset = 3;

	// ------------------

	RectTransform upTrans;
	RectTransform downTrans;
	RectTransform leftTrans;
	RectTransform rightTrans;
	RectTransform frameTrans;

	// ------------------
	//	Life Cycle
	// ------------------
	void Start() {
		upTrans    = upLine   .gameObject.GetComponent<RectTransform>();
		downTrans  = downLine .gameObject.GetComponent<RectTransform>();
		leftTrans  = leftLine .gameObject.GetComponent<RectTransform>();
		rightTrans = rightLine.gameObject.GetComponent<RectTransform>();

		frameTrans = frame.cRectTransform;
		Hide();
		state = State.Hide;
	}

	// ------------------
	//	Move
	// ------------------
	public void LockOn(Rect rect) {
		// Reset stops any earlier _Draw, including its endless blink loop.
		Reset();
		StartCoroutine(_Draw(rect, 0));
	}

	private void SetFrame(Vector2 pos, Vector2 size) {
		frame.cRectTransform.sizeDelta = size;
		frame.cRectTransform.anchoredPosition = pos;
	}

	// 現在の位置から枠を移動して表示する
	public void MoveTo(Rect rect) {
		Reset();
		StartCoroutine(_Draw(rect, 1));
	}

	// ボードに表示するだけ
	public void Show(Rect rect, Color color) {
		Reset();
		// Reset has already applied the lock-on color, so this call must follow it for the given
		// color to stay.
		SetColor(color);
		StartCoroutine(_Draw(rect, 2));
	}

	// ------------------
	//	General
	// ------------------
	private void Reset() {
		SetColor(FilmWindowManager.GetLockonCursorColor());
		StopAllCoroutines();
	}

	// ボードから撤去する
	public void Hide() {
		StopAllCoroutines();
		frame.Hide();
		upLine   .gameObject.SetActive(false);
		downLine .gameObject.SetActive(false);
		leftLine .gameObject.SetActive(false);
		rightLine.gameObject.SetActive(false);
		state = State.Hide;
	}

	public void SetColor(Color _color) {
		frame.SetColor(_color);
		upLine   .color = _color;
		downLine .color = _color;
		leftLine .color = _color;
		rightLine.color = _color;
	}

	// ------------------
	//	Coroutine
	// ------------------
	IEnumerator _Draw(Rect focusRect, int drawMode) {
		// 0: 表示後 移動のアップダウンあり
		// 1: 移動のみ
		// 2: 移動後 アップダウン無し
		if (drawMode != 2) {
			upLine   .gameObject.SetActive(true);
			downLine .gameObject.SetActive(true);
			leftLine .gameObject.SetActive(true);
			rightLine.gameObject.SetActive(true);
		}

		focusRect.size += new Vector2(sizeOffset, sizeOffset) * 2;

		// Converts the centre-origin target into offsets within this cursor's rect. With a
		// 1000x600 rect and a grown target spanning -3..203 by -3..103, focusMin is (497,297) and
		// focusMax is (703,403). That gives upY -197, downY 297, rightX 497 and leftX -297.
		Vector2 rvSize = cRectTransform.rect.size;
		Vector2 center = rvSize*0.5f;
		Vector2 focusMax = center + focusRect.max;
		Vector2 focusMin = center + focusRect.min;

		float upY    = focusMax.y - rvSize.y;
		float downY  = focusMin.y;
		float rightX = focusMin.x;
		float leftX  = focusMax.x - rvSize.x;

		float t = 1;
		state = State.Started;

		// Scales each line's offset by the eased progress x. leftTrans takes the min-x offset and
		// rightTrans the max-x offset.
		System.Action<float> motionLines = (x) => {
			upTrans   .anchoredPosition = new Vector2(0    , upY    * x);
			downTrans .anchoredPosition = new Vector2(0    , downY  * x);
			leftTrans .anchoredPosition = new Vector2(rightX * x, 0);
			rightTrans.anchoredPosition = new Vector2(leftX  * x, 0);
		};

		// 枠の移動開始時の位置とサイズ
		Vector2 motionBeginPos  = frameTrans.anchoredPosition;
		Vector2 motionBeginSize = frameTrans.sizeDelta;
		System.Action<float> motionFrame = (x) => {
			Vector2 pos  = Vector2.Lerp(motionBeginPos, focusRect.center, x);
			Vector2 size = Vector2.Lerp(motionBeginSize, focusRect.size, x);
			SetFrame(pos, size);
		};

		if (drawMode == 1) { // 移動のみ
			frame.Draw();
			// Chaining the delegates makes each call move the lines and the frame with the same
			// eased value.
			motionLines += motionFrame;
			frame.SetAlpha(1);
		} else if (drawMode == 2) { // 移動後 アップダウン無し
			frame.Draw();
			frame.SetAlpha(1);
		} else {
			// In mode 0 the frame sits at the target but stays hidden until the lines arrive.
			SetFrame(focusRect.center, focusRect.size);
			frame.Hide();
		}

		// move Lines
		if (drawMode != 2) {
			while (t > 0) {
				// Ease-out curve. t falls from 1 at twice real time, so the sweep lasts 0.5
				// seconds, and x is already 0.9375 when t is 0.5.
				float x = 1 - t * t *t *t;
				motionLines(x);
				yield return null;

				t -= Time.deltaTime*2;
			}
			// The loop exits without applying its last step, so the exact end position is set
			// here.
			motionLines(1);
		}
		yield return null;

		// hide Lines
		upLine   .gameObject.SetActive(false);
		downLine .gameObject.SetActive(false);
		leftLine .gameObject.SetActive(false);
		rightLine.gameObject.SetActive(false);

		frame.Draw();

		state = State.Drawed;

		// draw frame
		SetFrame(focusRect.center, focusRect.size);

		// ----------------------
		//	ここからはloop
		// ----------------------
		t = frame.GetAlpha(); // 現在のアルファから点滅を続ける
		// PingPong(t,1) equals t for t from 0 to 1, so the blink continues from the current alpha
		// without a jump. One full fade out and back takes a second, and the loop ends only when
		// Reset or Hide stops it.
		while (true) {
			frame.SetAlpha(Mathf.PingPong(t, 1));
			yield return null;
			t += Time.deltaTime*2;
		}
	}

	private void UpdateLInes(float t) {

	}

	// ------------------
	//	Accessor
	// ------------------
	public State GetState() {return state;}
}
