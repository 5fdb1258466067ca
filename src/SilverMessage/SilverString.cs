/*
 * Drives one character of a message. SetData sets its glyph and scale and leaves it transparent,
 * Draw reveals it behind a pooled frame effect, and FadeOut fades it away. State is Standby until
 * FadeOut begins, Start during the fade and Finish once it completes; GetActive and GetIsFade
 * report these states.
 */
namespace SilverMessage
{
	using System.Collections;

	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.UI;

	using Common;
	using Common.SimplePool;

	// メッセージの文字単体
	public class SilverString : MonoBehaviour
	{
		[SerializeField] private Text text;
		
		// エフェクト用
		private MessageStringFrame frame;

		public void SetData (char chr)
		{
			SetData (chr.ToString ());
		}
		public void SetData (string _text)
		{
			// テキスト変更
			text.text = _text;

			// SetData may run before Awake on an object that is not yet active, so the transform
			// is fetched here if it is still missing.
			if (rectTrans == null)
				rectTrans = GetComponent<RectTransform> ();
			
			// 大きさ変更
			if (_text == "─")
			{
				if (SystemManager.GetLanguage () == SystemManager.Language.ENGLISH)
					rectTrans.localScale = new Vector2 (1.04f, 1.1f);
				else
					rectTrans.localScale = new Vector2 (1.13f, 1.1f);
			}else{
				rectTrans.localScale = new Vector2 (0.9f, 1.1f);
			}

			// 透明にする
			text.color = new Color (text.color.r, text.color.g, text.color.b, 0.0f);
		}

		enum State
		{
			Standby,
			Start,
			Finish,
		}
		State state;
		
		// ============================================================
		// true  : state.Finish
		// false : それ以外
		// ============================================================
		public bool GetActive ()
		{
			// True only after a FadeOut has completed, not while the character is merely shown.
			return state == State.Finish;
		}
		
		public bool GetIsFade ()
		{
			return state == State.Standby;
		}
		
		private RectTransform rectTrans;
		
		void Awake ()
		{
			rectTrans = GetComponent<RectTransform> ();
			
			state = State.Standby;
		}

		public void Visible (bool value)
		{
			gameObject.SetActive (value);
			// Stopping coroutines cancels a running Draw or FadeOut where it stands, so state can
			// stay at Start.
			StopAllCoroutines ();
		}

		// ============================================================
		// 発生
		// ============================================================
		public void Draw ()
		{
			gameObject.SetActive (true);
			StartCoroutine (DrawString ());
		}
		IEnumerator DrawString ()
		{
			float time = 0.0f;
			text.color = new Color (text.color.r, text.color.g, text.color.b, 0.0f);

			// 一度エフェクトを入れる
			if (frame == null)
				frame = PoolItemList<MessageStringFrame>.Fetch ();
			var tmpColor = text.color;
			tmpColor.a = 1.0f;
			frame.SetParent (text.rectTransform);
			frame.ShowUp (tmpColor);

			// ===========================================================
			// 消すまでの待ち時間
			// ===========================================================
			{
				// About one 15 fps frame, roughly four frames at 60 fps, passes before the
				// character turns opaque.
				time = 1.0f / 15.0f;
			
				while (time > 0.0f)
				{
					time -= Time.deltaTime;
				
					yield return null;
				}
			}

			// 通常表示
			text.color = new Color (text.color.r, text.color.g, text.color.b, 1.0f);

			// 段々消す
			float limit = 0.25f;
			{
				time = limit;
			
				while (time > 0.0f)
				{
					time -= Time.deltaTime;
				
					// rate falls from 1 toward 0 over 0.25 s and can end slightly negative, hence
					// the explicit zero after the loop.
					float rate = time / limit;
					frame.SetAlpha (rate);
				
					yield return null;
				}
			}
			frame.SetAlpha (0.0f);
			frame.Acquire ();
			// Cleared after Acquire so the next Draw fetches another frame from the pool.
			frame = null;
		}

		public float GetPreferedWidth ()
		{
			return text.preferredWidth;
		}
		
		// ============================================================
		// 消す時の呼び出し
		// ============================================================
		public void FadeOut ()
		{
			StartCoroutine (_FadeOut ());
		}
		IEnumerator _FadeOut ()
		{
			state = State.Start;
			
			float time = 0.0f;
			text.color = new Color (text.color.r, text.color.g, text.color.b, 1.0f);

			// 薄くする速度
			float fadeSpeed = 1.0f; // 1.00sに１段階
			// At 1.75 the fade takes about 0.57 s instead of 1 s.
			if (SystemManager.GetLanguage () == SystemManager.Language.ENGLISH)
				fadeSpeed = 1.75f;

			// ゆっくり消える
			while (time < 1.0f)
			{
                time += Time.deltaTime * fadeSpeed;
                // At speed 1 and 60 fps, time reaches 0.5 after 30 frames, giving alpha 0.5. The
                // last step can overshoot below zero, so the colour is then set to exactly 0.
                float alpha = 1.0f - time / 1.0f;

                text.color = new Color (text.color.r, text.color.g, text.color.b, alpha);

                yield return null;
            }
			
			{
				text.color = new Color (text.color.r, text.color.g, text.color.b, 0.0f);
				state = State.Finish;
			}
		}
	}
}
