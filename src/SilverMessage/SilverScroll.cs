/*
 * Makes a vertical ScrollRect snap to evenly spaced text lines and drive the up/down buttons and a
 * scroll sound. A subclass supplies the line count through BuildLinePosition, which fills
 * linePosList; CalculateDragLimit and GetNearsetLine turn raw positions into line indices. Drags,
 * wheel scrolls, scrollbar releases and button releases all go through OnScrollStopped or
 * SetNextLineIndex into CalculateDockPos, which sets dockPos and raises onDocking. LateUpdate then
 * eases the content toward dockPos each frame. While linePosList is empty, no clamping or snapping
 * happens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SilverMenu;
using SilverMenu.Internal;
using UnityEngine.Events;

namespace SilverMessage {
	public abstract class SilverScroll : ScrollRect {

		private const string scrollSoundFileName = "SE_MAIL_SCROLL";

		/// <summary>
		/// Ascending content y offsets of each line start, e.g. 0, 40, 80… for 40-unit lines;
		/// GetNearsetLine relies on this order for BinarySearch.
		/// </summary>
		private List<float> linePosList = new List<float>();
		private float speed = 300;
		public float yScale { get; private set; }
		private bool onDocking = false;
		protected Vector2 dockPos;
		/// <summary>
		/// Stored before clamping, so it can hold -1 or Count; it is compared against the next
		/// found index to decide the snap direction.
		/// </summary>
		private int prevLineIndex = 0;
		private float lineSize = 0;
		private float lastUpdateY;

		[SerializeField]
		protected SilverScrollButton btnUp;
		[SerializeField]
		protected SilverScrollButton btnDown;
		private float acceleration;
		private bool soundFlag;
		private float viewPadding;

		protected override void Awake() {
			base.Awake();

			if (verticalScrollbar != null) {
				if (verticalScrollbar is SilverScrollbar) {
					(verticalScrollbar as SilverScrollbar).onScrollBarEvent.AddListener((SilverScrollbar.EventType eventType) => {
						switch(eventType) {
						case SilverScrollbar.EventType.DragEnd:
							OnScrollStopped();
							break;
						case SilverScrollbar.EventType.DragStart:
							this.onDocking = false;
							break;
						}
					});
				} else {
					Debug.LogWarning("ScrollRect: " + gameObject.name + " : is using Unity scrollbar, please use SilverScrollbar");
				}
			}

			btnUp.onButtonEvent.AddListener(OnButtonEvent);
			btnDown.onButtonEvent.AddListener(OnButtonEvent);

			// Cached once here, so a later change to the content's y scale is not reflected in
			// line sizes or limits.
			yScale = content.localScale.y;
			viewPadding = viewport.anchoredPosition.x;
		}

		protected override void SetContentAnchoredPosition(Vector2 position) {
			// The range is [0, limit.y] from CalculateDragLimit, so all movement paths stay within
			// the last reachable line.
			if (linePosList.Count > 0) {
				Vector2 limit = CalculateDragLimit();
				if (position.y > limit.y) {
					position.y = limit.y;
				}
				else if (position.y < limit.x) {
					position.y = limit.x;
				}
			}
			
			base.SetContentAnchoredPosition(position);
		}

		private void OnButtonEvent(ButtonEventType arg0, SilverScrollButton arg1) {
			switch (arg0) {
			case ButtonEventType.Pressed:
				onDocking = false;
				var limit = CalculateDragLimit();
				if (arg1 == btnUp) {
					// Each Pressed event moves by deltaTime*(speed+acceleration), and acceleration
					// then grows by deltaTime*speed, so holding a button speeds up the scroll.
					content.anchoredPosition = new Vector2(0, Mathf.Max(content.anchoredPosition.y - (Time.deltaTime * (speed + acceleration)), limit.x));
				} else if (arg1 == btnDown) {
					content.anchoredPosition = new Vector2(0, Mathf.Min(content.anchoredPosition.y + (Time.deltaTime * (speed + acceleration)), limit.y));
				}
				acceleration += Time.deltaTime * speed;
				break;
			case ButtonEventType.Up:
				acceleration = 0;
				if (linePosList.Count == 0) {
					return;
				}
				float contentPos = content.anchoredPosition.y;
				var limitY = CalculateDragLimit();
				// GetNearsetLine returns the first line at or below pos. Going up then steps one
				// line back, and going down steps forward only if no new line was reached while
				// pressed.
				var newLineIdx = GetNearsetLine(contentPos);
				if (arg1 == btnUp) {
					newLineIdx--;
				} else {
					if (newLineIdx == prevLineIndex) {
						newLineIdx++;
					}
				}
				SetNextLineIndex(newLineIdx);
				break;
			}
		}

		public void SetSpeed(float speed) {
			this.speed = speed;
		}

		public float GetSpeed() {
			return this.speed;
		}

		public void ResetScroll() {
			verticalNormalizedPosition = 1;
			linePosList.Clear();
			prevLineIndex = 0;
			onDocking = false;
			lastUpdateY = 0;
			acceleration = 0;
			btnUp.SetState(ButtonState.Inactive);
			content.anchoredPosition = Vector2.zero;
		}

		public override void OnScroll(PointerEventData data) {
			base.OnScroll(data);
			dockPos = content.anchoredPosition;
			OnScrollStopped();
			SetToDockPos();
		}

		public override void OnBeginDrag(PointerEventData eventData) {
			base.OnBeginDrag(eventData);
			onDocking = false;
		}

		public override void OnDrag(PointerEventData eventData) {
			base.OnDrag(eventData);
			onDocking = false;
		}

		public override void OnEndDrag(PointerEventData eventData) {
			base.OnEndDrag(eventData);
			dockPos = content.anchoredPosition;
			OnScrollStopped();
		}

		public void Hide() {
			gameObject.SetActive(false);
			PlaySound(false);
		}

		public void Show() {
			gameObject.SetActive(true);
		}

		protected override void LateUpdate() {
			base.LateUpdate();

			// Kills ScrollRect inertia every frame, so motion only comes from direct input or the
			// docking ease below.
			StopMovement();

			if (onDocking) {
				Vector2 pos = content.anchoredPosition;
				if (dockPos.y > pos.y) {
					// Per-frame step is deltaTime*speed capped at one line, and the target is
					// overshoot-clamped: e.g. speed 300 at 60 fps moves 5 units per frame.
					pos.y += Mathf.Min(lineSize, Time.deltaTime * speed);
					if (dockPos.y <= pos.y) {
						pos.y = dockPos.y;
						onDocking = false;
					}
				} else {
					pos.y -= Mathf.Min(lineSize, Time.deltaTime * speed);
					if (dockPos.y >= pos.y) {
						pos.y = dockPos.y;
						onDocking = false;
					}
				}
				content.anchoredPosition = pos;
			}
			
			if (Application.isPlaying) {
				// The sound is wanted only on frames where the content y changed since the
				// previous LateUpdate.
				PlaySound(Mathf.Abs(lastUpdateY - content.anchoredPosition.y) > Mathf.Epsilon);
			}

			lastUpdateY = content.anchoredPosition.y;
		}

		protected void OnScrollStopped() {
			if (linePosList.Count == 0) {
				return;
			}

			float pos = content.anchoredPosition.y;

			var limitY = CalculateDragLimit();
			var lineIdx = GetNearsetLine(pos);
			// Unless the content is at the bottom limit, this steps back when the line found is
			// not past the last one. The content then snaps to the line at or above pos.
			if (lineIdx <= prevLineIndex && pos < limitY.y) {
				lineIdx--;
			}
			SetNextLineIndex(lineIdx);
		}

		private void SetNextLineIndex(int lineIndex) {
			prevLineIndex = lineIndex;
			lineIndex = Mathf.Max(0, Mathf.Min(lineIndex, linePosList.Count - 1));

			UpdateDockPosition(lineIndex);
		}

		private void SetToDockPos() {
			content.anchoredPosition = dockPos;
		}

		public void UpdateDockPosition(int linePosListIndex) {
			// A request made while an ease is running is dropped, so a running ease is never
			// retargeted.
			if (onDocking) {
				return;
			}

			CalculateDockPos(linePosListIndex);
		}
		
		protected void CalculateDockPos(int linePosListIndex) {
			onDocking = true;
			float viewHeight = viewRect.rect.height;
			float newLinePos = linePosList[linePosListIndex];

			Vector2 drag = CalculateDragLimit();
			// Lines past the drag limit cannot be shown at the top, so the target becomes the
			// limit line.
			if (newLinePos > drag.y) {
				linePosListIndex = GetNearsetLine(drag.y);
			}

			dockPos = new Vector2(content.anchoredPosition.x, linePosList[linePosListIndex]);
			// Both buttons go inactive when the content is shorter than the view. Otherwise the
			// button toward the end already reached is disabled.
			if (content.rect.height * yScale - viewHeight < 0) {
				btnUp.SetState(ButtonState.Inactive);
				btnDown.SetState(ButtonState.Inactive);
			}
			else if (dockPos.y <= 0) {
				btnUp.SetState(ButtonState.Inactive);
				btnDown.SetState(ButtonState.Active);
			}
			else if (dockPos.y >= drag.y) {
				btnDown.SetState(ButtonState.Inactive);
				btnUp.SetState(ButtonState.Active);
			}
			else {
				btnUp.SetState(ButtonState.Active);
				btnDown.SetState(ButtonState.Active);
			}
		}

		public void MakeLineVisibleInView(int lineIndex) {
			if (IsIndexBellowView(lineIndex)) {
				float linePos = linePosList[lineIndex];
				float modifyY = linePos - dockPos.y - viewRect.rect.height + lineSize;
				UpdateDockPosition(GetNearsetLine(dockPos.y + modifyY));
			}
			else if (IsIndexAboveView(lineIndex)) {
				UpdateDockPosition(lineIndex);
			}
		}

		public bool IsIndexBellowView(int linePosListIndex) {
			float linePos = linePosList[linePosListIndex];
			return linePos - dockPos.y >= viewRect.rect.height - lineSize;
		}

		public bool IsIndexAboveView(int linePosListIndex) {
			float linePos = linePosList[linePosListIndex];
			return linePos < dockPos.y;
		}

		protected void BuildLinePosition(int lineCount) {
			linePosList.Clear();
			if (lineCount > 0) {
				// E.g. sizeDelta.y 400, 10 lines, yScale 1 gives lineSize 40 and positions 0…360.
				lineSize = (content.sizeDelta.y / lineCount) * yScale;
				float pos = 0;
				for (int i = 0; i < lineCount; ++i) {
					linePosList.Add(pos);
					pos += lineSize;
				}
			}
			else {
				lineSize = 0;
			}
			OnScrollStopped();
		}

		private Vector2 CalculateDragLimit() {
			Vector2 result = Vector2.zero;
			if (linePosList.Count > 0) {
				result = new Vector2(0, Mathf.Max(0, linePosList[GetNearsetLine(content.rect.height * yScale - viewRect.rect.height)]));
			}
			return result;
		}

		private int GetNearsetLine(float pos) {
			int newLinePos = linePosList.BinarySearch(pos);
			if (newLinePos < 0) {
				// A negative result is the complement of the insertion index, so this recovers the
				// index of the first larger entry.
				newLinePos += 1;
				newLinePos = -newLinePos;
			}
			if (newLinePos >= linePosList.Count) {
				newLinePos = linePosList.Count - 1;
			}

			return newLinePos;
		}

		private void PlaySound(bool value) {
			// Sound calls are made only when the wanted state differs from the last one recorded.
			if (value == soundFlag) {
				return;
			}

			if (value && !SoundPlayer.IsPlaySE(scrollSoundFileName)) {
				SoundPlayer.PlayOnceSE(scrollSoundFileName, 1f, 1f);
			}
			else {
				SoundPlayer.StopSE(scrollSoundFileName);
			}
			soundFlag = value;
		}

		public void MoveToIndex(int lineIndex){
			UpdateDockPosition(lineIndex);
		}
	}
}
