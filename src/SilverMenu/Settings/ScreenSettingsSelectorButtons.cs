/*
 * Button-list variant of the settings selector: each option is a pooled button. Executing a
 * button, or moving focus onto it with left/right, marks it pressed, clears the previous one and
 * reports its position through the callback. Set builds the buttons and hands them to the base
 * menu list, which handles focus and key navigation; movement is clamped at both ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Common;
using SilverMenu.Internal;
using System;

namespace SilverMenu.Settings
{
	public class ScreenSettingsSelectorButtons : ScreenButtonMenuList<ScreenSettingOption>, IScreenSettingsSelector
	{

		/// <summary>テキストの参照</summary>
		[SerializeField] private ScreenSettingOption screenOption;

		/// <summary>選択して決定項目</summary>
		private ScreenSettingOption selectedOption;

		private System.Action<int> onSelect;

		protected MonoList<ScreenSettingOption> itemList = new MonoList<ScreenSettingOption>();

		//**********************
		//初期化
		//**********************

		protected override void Awake()
		{
			base.Awake();
			// The pool is recreated after base.Awake. The build hook subscribes each newly created
			// option button to OnOptionEvent.
			itemList = new MonoList<ScreenSettingOption>();
			//移動のボタン名の変更
			SetKeyId(MenuButtonId.left, MenuButtonId.right);
			//リストの初期化
			itemList.SetReferance(screenOption);
			itemList.OnBuildElement(obj =>
			{
				obj.onButtonEvent.AddListener(OnOptionEvent);
			});
			//SE名の代入
			soundFocus = null;
			soundExecute = "SE_SWITCH";
		}

		protected virtual void OnOptionEvent(ButtonEventType eventType, ScreenSettingOption btn)
		{
			switch (eventType)
			{
				case ButtonEventType.Execute:
					SetSelectedOption(btn);
					break;
			}
		}

		/// <summary>
		/// 表示する項目の初期化
		/// </summary>
		/// <param name="optionList">初期化する項目</param>
		/// <param name="onSelect">選択された</param>
		public void Set(string id, Option[] optionList, System.Action<int> onSelect)
		{
			if (itemList.Count != optionList.Length) itemList.Adjust(optionList.Length);
			for (int i = 0, iLen = optionList.Length; i < iLen; i++)
			{
				itemList[i].Set(optionList[i]);
				// Every reused button is unpressed. selectedOption still holds the old reference
				// and is unpressed again on the next selection.
				itemList[i].SetPressed(false);
			}
			//コールバックを代入する
			this.onSelect = onSelect;
			//メニューの参照を初期化する
			SetButtonList(itemList.GetList());
		}

		/// <summary>
		/// オプションを選ぶ
		/// </summary>
		/// <param name="option"></param>
		private void SetSelectedOption(ScreenSettingOption option)
		{
			// The previous choice is unpressed first, so at most one option shows as pressed.
			if (selectedOption)
			{
				//選択されているものがあったら解除する
				selectedOption.SetPressed(false);
			}
			//選択したオプション
			selectedOption = option;
			//選択する
			selectedOption.SetPressed(true);
			//選択通知を送る
			onSelect(btnList.IndexOf(option));
		}

		/// <summary>
		/// 指定された初期値にする
		/// </summary>
		/// <param name="index">インデックス</param>
		public void SetDefaultItem(int index)
		{
			// Delegates to MoveToIndex, so setting the default also plays the execute sound and
			// fires onSelect.
			MoveToIndex(index);
		}

		/// <summary>
		/// 指定したインデックスに移動する
		/// </summary>
		/// <param name="index">選択するインデックス</param>
		public void MoveToIndex(int index)
		{
			SetFocusOn(index);
			SetSelectedOption(btnList[index]);
			//実行音を鳴らす
			SoundPlayer.PlayOnceSE(soundExecute);
		}

		//**********************
		//終了 入力を禁止する
		//**********************

		public void BlockInputRemove(object obj)
		{
			// Blocking only toggles this component's enabled flag, and the blocker object is not
			// tracked, so one remove re-enables input however many set calls came before.
			enabled = true;
		}

		public void BlockInputSet(object obj)
		{
			enabled = false;
		}

		public void HideControlButtons(bool value)
		{
			if (value && selectedOption)
			{
				selectedOption.Focus(true);
			}
		}

		//**********************
		//終了 項番の移動を制御する
		//**********************

		protected override int OnIndexWentNegative()
		{
			// Pressing left on the first option stays at 0, and right on the last stays at Count -
			// 1.
			return 0;
		}

		protected override int OnIndexWentOverMax()
		{
			return btnList.Count - 1;
		}

		//**********************
		//コールバック
		//**********************

		public int GetCurrentItemIndex()
		{
			return btnList.IndexOf(selectedOption);
		}

		protected override void OnIndexMoveToKeyInput(int index)
		{
			// Keyboard moves also commit the selection, so each step through the list fires
			// onSelect.
			base.OnIndexMoveToKeyInput(index);
			SetSelectedOption(btnList[index]);
		}

	}
}
