namespace SilverMenu
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Message Dialog
	/// </summary>
	public class ScreenMessage : Common.MonoRectCached
	{
		/// <summary>
		/// instance
		/// </summary>
		static ScreenMessage Instance;

		/// <summary>
		/// Awake
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			Instance = this;
		}

		/// <summary>
		/// Start
		/// </summary>
		void Start()
		{
			this.cRectTransform.SetParent(CanvasScript.Transform, false);
			this.cRectTransform.anchoredPosition = Vector2.zero;
			this.cRectTransform.sizeDelta = Vector2.zero;
			// Start hidden so the first Open shows its message instead of queuing it.
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// メッセージを表示
		/// </summary>
		public static void Show(string message)
		{
			if(Instance != null) Instance.Open(message, null);
		}

		/// <summary>
		/// メッセージを表示
		/// </summary>
		public static void Show(string message, Action onOKButton)
		{
			// With no box present, the callback runs at once as if OK were pressed.
			if(Instance != null) Instance.Open(message, onOKButton);
			else onOKButton();
		}

		/// <summary>
		/// 表示中のメッセージを消去
		/// </summary>
		public static void Hide()
		{
			if(Instance != null) Instance.Close();
		}

		/// <summary>
		/// メッセージを表示（予約）
		/// </summary>
		void Open(string message, Action onOKButton)
		{
			if(this.gameObject.activeSelf)
			{
				//多重表示になる瞬間メッセージを一時飛ばしてやり直しにする
				this.executeOnClose.Push(()=>{ Open(message, onOKButton); });
				return;
			}

			//メッセージ
			text.text = message;

			//OKボタン
			if(onOKButton == null)
			{
				ok.gameObject.SetActive(false);
			}
			else
			{
				ok.gameObject.SetActive(true);
				ok.onExecuteEvent = onOKButton;
				ok.Focus(true);
			}

			//表示開始
			this.gameObject.SetActive(true);
			// Last sibling so it draws above the rest of the canvas.
			this.transform.SetAsLastSibling();
			SilverTime.Pause(this);
		}

		/// <summary>
		/// 表示終了
		/// </summary>
		void Close()
		{
			SilverTime.UnPause(this);
			ok.onExecuteEvent = null;
			// Deactivate before running the queued call, otherwise Open would see the box still
			// active and queue it again.
			this.gameObject.SetActive(false);

			//終了時に実行する処理があればそれを実行
			if(this.executeOnClose.Count > 0)
			{
				this.executeOnClose.Pop()();
			}
		}

		/// <summary>
		/// OK button
		/// </summary>
		[SerializeField]
		MenuButtonSimple ok;
		/// <summary>
		/// message text
		/// </summary>
		[SerializeField]
		Text text;

		/// <summary>
		/// 終了時に実行する処理
		/// </summary>
		Stack<Action> executeOnClose = new Stack<Action>();

		/// <summary>
		/// OnDestroy
		/// </summary>
		void OnDestroy()
		{
			Instance = null;
			// Resume play in case the box is destroyed while open.
			SilverTime.UnPause(this);
		}
	}
}
