/*
 * Pooled blinking cursor: Update fades the Center image's alpha each frame and, through the frame,
 * its line color, while Draw restarts the blink and brings the cursor in front of its siblings.
 */
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Common.SimplePool;

namespace SilverMessage {
	public class SilverCursor : PoolItemListRectCached<SilverCursor> {
		[SerializeField]
		Image Center;

		[SerializeField]
		SilverFrame frame;

		float time = 0f;

		private void Update()
		{
			time = time + Time.deltaTime;
			Center.color = new Color(Center.color.r,Center.color.g, Center.color.b, Mathf.PingPong(time * 2f, 1f));
			// The half-second offset puts the line in opposite phase: at time 0.5 the center is
			// fully opaque and the line fully transparent.
			SetLineColor(new Color(Center.color.r, Center.color.g, Center.color.b, Mathf.PingPong((time-0.5f) * 2f, 1f)));
		}

		public void Draw() {
			time = 0f;
			cRectTransform.SetAsLastSibling();
		}

		void SetLineColor(Color _color) {
			frame.SetColor(_color);
		}

		public float GetRightPos() { 
			return cRectTransform.anchoredPosition.x + cRectTransform.sizeDelta.x;
		}

		public Vector2 GetSize() {
			return frame.GetRectSize();
		}
	}
}
