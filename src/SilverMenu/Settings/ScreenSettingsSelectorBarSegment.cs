/*
 * One pooled segment of the selector bar; its only job here is to show an option title in its Text
 * label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Common;

namespace SilverMenu.Settings
{
	public class ScreenSettingsSelectorBarSegment : MonoRectCached
	{

		/// <summary>テキストの参照</summary>
		[SerializeField] private Text label;

		/// <summary>
		/// ラベルの文字を変更する
		/// </summary>
		/// <param name="label">変更する文字</param>
		public void SetLabel(string label)
		{
			this.label.text = label;
		}

	}


}
