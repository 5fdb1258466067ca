/*
 * Horizontal option selector: the left and right keys step a selected index through a row of
 * labelled segments, slide a cursor onto the chosen segment and report the new index through a
 * callback. Set must run before anything else, because it builds the segments from the option list
 * and stores the callback that later selections invoke. The cursor target is each segment's local
 * position, so the container layout is rebuilt before any position is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Common;
using SilverMenu.Internal;

namespace SilverMenu.Settings
{

	public class ScreenSettingsSelectorBar : MonoBehaviour, IScreenSettingsSelector
	{

		/// <summary>セグメントが格納される親</summary>
		[SerializeField] private RectTransform segmentContainer;
		/// <summary>セグメントのプレファブ</summary>
		[SerializeField] private ScreenSettingsSelectorBarSegment segment;
		/// <summary>異動するカーソル</summary>
		[SerializeField] private RectTransform cursor;
		/// <summary>インデックスが小さくなる方向へ動かさす命令を行う参照</summary>
		[SerializeField] private MenuButtonKey left;
		/// <summary>インデックスが大きくなる方向へ動かさす命令を行う参照</summary>
		[SerializeField] private MenuButtonKey right;

		/// <summary>選ばれたセグメントのインデックス</summary>
		private int selectedIndex = 0;

		/// <summary>
		/// Receives the selected index. It is assigned by Set and invoked with no null check, so
		/// Set has to come before SetDefaultItem or any arrow input.
		/// </summary>
		private System.Action<int> onSelect;

		protected MonoList<ScreenSettingsSelectorBarSegment> itemList = new MonoList<ScreenSettingsSelectorBarSegment>();

		/// <summary>
		/// 初期化
		/// </summary>
		void Awake ()
		{
			// Registers the segment prefab as the template that Adjust clones when the pool grows.
			itemList.SetReferance(segment);
			left.onButtonEvent.AddListener(OnButtonEvent);
			right.onButtonEvent.AddListener(OnButtonEvent);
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
				itemList[i].SetLabel(optionList[i].title);
			}
			//レイアウトを再構築する
			LayoutRebuilder.ForceRebuildLayoutImmediate(segmentContainer);
			//コールバックを代入する
			this.onSelect = onSelect;
		}


		/// <summary>
		/// ボタンで指定される命令を行う
		/// </summary>
		/// <param name="eventType">イベントの状態</param>
		/// <param name="btn">ボタン</param>
		protected void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn)
		{
			switch (eventType)
			{
				case ButtonEventType.Execute:
					// With no segments there is nothing to move to, so the event is dropped
					// silently.
					if (itemList.Count <= 0) break;
					//実行音を鳴らす
					SoundPlayer.PlayOnceSE("SE_SWITCH");
					//インデックスを動かす
					int index = selectedIndex;
					// The sound plays before the range check. Pressing left at index 0 still plays
					// it: index becomes -1, fails the check, and the selection is left unchanged.
					if (btn == left) index -= 1;
					else if (btn == right) index += 1;
					//項目が選択可能な範囲だったら
					if (0 <= index && index < itemList.Count)
					{
						//項目を選択する
						MoveToIndex(index);
						//選択通知を送る
						onSelect(selectedIndex);
					}
					break;
			}
		}

		/// <summary>
		/// カーソルを移動する
		/// </summary>
		/// <param name="nextPos">次の座標</param>
		private void MoveCursor(Vector2 nextPos)
		{
			// Stopping the running slide lets a new press interrupt it; the new slide starts from
			// wherever the cursor currently is.
			StopAllCoroutines();
			StartCoroutine(MoveContainer(nextPos));
		}

		/// <summary>
		/// カーソルを移動する
		/// </summary>
		/// <param name="nextPos">次の座標</param>
		/// <returns>コルーチン</returns>
		private IEnumerator MoveContainer(Vector2 nextPos)
		{
			Vector2 prev = cursor.localPosition;
			// timer falls from 1 by three times the unscaled frame time, so the slide takes about
			// a third of a second even when the time scale is zero. The fraction 1 - timer^4
			// front-loads the motion: at timer 0.5 the cursor is already 93.75% of the way there.
			float timer = 1f;
			while (0 <= timer)
			{
				//座標を更新
				cursor.localPosition = Vector2.Lerp(prev, nextPos, (1f - timer * timer * timer * timer));
				//時間を動かす
				timer -= Time.unscaledDeltaTime * 3;
				yield return null;
			}
			//最終的な座標を代入する
			cursor.localPosition = nextPos;
		}

		/// <summary>
		/// 指定された初期値にする
		/// </summary>
		/// <param name="index">インデックス</param>
		public void SetDefaultItem(int index)
		{
			// Places the cursor instantly, with no slide as in MoveToIndex, then notifies the
			// callback; the index is not range-checked.
			selectedIndex = index;
			cursor.localPosition = itemList[index].transform.localPosition;
			//コールバックを呼ぶ
			onSelect(selectedIndex);
		}

		/// <summary>
		/// 指定したインデックスに移動する
		/// </summary>
		/// <param name="index">選択するインデックス</param>
		public void MoveToIndex(int index)
		{
			// Moves only the selection and cursor; the onSelect call is left to the caller, as
			// OnButtonEvent does.
			selectedIndex = index;
			MoveCursor(itemList[index].transform.localPosition);
		}

		/// <summary>
		/// 入力もらいを禁止する
		/// </summary>
		/// <param name="blocker">ロックしている誰か</param>
		public void BlockInputSet(object blocker)
		{
			left.BlockSet(blocker);
			right.BlockSet(blocker);
		}

		/// <summary>
		/// 入力の禁止を解除する
		/// </summary>
		/// <param name="blocker">ロックしている誰か</param>
		public void BlockInputRemove(object blocker)
		{
			left.BlockRemove(blocker);
			right.BlockRemove(blocker);
		}

		public void HideControlButtons(bool value)
		{
		}

		/// <summary>
		/// 選ばれている項目を返す
		/// </summary>
		/// <returns></returns>
		public int GetCurrentItemIndex()
		{
			return selectedIndex;
		}

	}
}
