/*
 * Shows one save slot. SetMetaData renders a SaveMeta and keeps it so focus can switch the menu
 * lighting. Execute runs whichever action was last registered, and AddOnDataExecuteListener also
 * wires the del child key to deletion. Block changes are mirrored onto del, and the decoded
 * screenshot texture is destroyed when replaced, deleted or destroyed.
 */
using TELRIMEX;
using SilverMenu.Internal;
using SilverSaveLoad;
using static SilverSettings;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SilverMenu
{
	public class ScreenSaveLoadFileButton : MenuButton<ScreenSaveLoadFileButton>
	{
		#region FIELDS

		[SerializeField] private MenuButtonKey del;
		/// <summary>
		/// Single slot; both listener methods overwrite it rather than add to it.
		/// </summary>
		private Action onExecuteEvent;

		[SerializeField] private RawImage screenShot;
		[SerializeField] private Graphic[] colorList;
		[SerializeField] private Graphic[] colorBList;

		[SerializeField] private Text number;
		[SerializeField] private Text userName;
		[SerializeField] private Text chapter;

		[SerializeField] private GameObject locationRoot;
		[SerializeField] private Text location;

		[SerializeField] private Text time;

		[SerializeField] private Text progress;

		[SerializeField] private Text language;

		[SerializeField] private SaveGameLightManager _sglm;
		private Texture2D screenShotTexture;
		private SaveLoad.SaveMeta metaData;
		/// <summary>
		/// Captured in Awake from the inspector texture and used for end-of-chapter saves, which
		/// carry no screenshot.
		/// </summary>
		private Texture defaultScreenShot;

		#endregion

		protected override void Awake()
		{
			base.Awake();
			defaultScreenShot = screenShot.texture;
		}

		public void AddOnExecuteListener(Action onExecute)
		{
			onExecuteEvent = onExecute;
		}

		public void AddOnDataExecuteListener(string id, Action<string> onExecute, Action<string> onDelete)
		{
			onExecuteEvent = () =>
			{
				onExecute(id);
			};

			// Cleared first because pooled buttons get rewired for other saves.
			del.onButtonEvent.RemoveAllListeners();
			del.onButtonEvent.AddListener((ButtonEventType eventType, MenuButtonKey btn) =>
			{
				switch (eventType)
				{
					case ButtonEventType.Execute:
						// Delete fires only while this file button is not blocked.
						if (IsBlocked() == false)
						{
							SoundPlayer.PlayOnceSE("SE_COUNT", 1, 1);
							onDelete(id);
						}
						break;
					case ButtonEventType.InFocus:
						Focus(true);
						break;
					case ButtonEventType.Down:
						// While del is held, this button blocks itself; up or focus loss removes
						// that block.
						blockSet.Add(this);
						break;
					case ButtonEventType.Up:
					case ButtonEventType.OutFocus:
						blockSet.Remove(this);
						break;
				}
			});
		}

		public void SetMetaData(SaveLoad.SaveMeta meta)
		{
			number.text = meta.number + string.Empty;
			userName.text = meta.playerName;
			chapter.text = meta.chapterTitle;

			location.text = meta.location;

			TimeSpan spanTime = TimeSpan.FromSeconds(meta.time);
			// 3725 s shows 1"2"5. TimeSpan.Hours excludes whole days, so 90000 s (25 h) shows 1
			// hour.
			time.text = spanTime.Hours + "\"" + spanTime.Minutes + "\"" + spanTime.Seconds;

			language.text = PropLanguage.GetLanguageName(meta.language);

			// Frees the previous decoded texture before a new one replaces it.
			DestroyScreenShot();

			if (meta.endOfChapter == false)
			{
				screenShotTexture = meta.textTexture.Decode();
				screenShot.texture = screenShotTexture;
				locationRoot.SetActive(true);
			}
			else
			{
				screenShot.texture = defaultScreenShot;
				locationRoot.SetActive(false);
			}

			// The width comes from the fixed height times the texture aspect, capped at 270. At a
			// height of 150, a 16:9 image gives 266.7, while a 2:1 image gives 300, which is
			// capped to 270.
			float valueX = screenShot.rectTransform.sizeDelta.y * ((float)screenShot.texture.width / screenShot.texture.height);
			screenShot.rectTransform.sizeDelta = new Vector2(Mathf.Min(valueX, 270), screenShot.rectTransform.sizeDelta.y);

			// The progress fraction is truncated to a percent, so 0.456 becomes 45%.
			progress.text = (int)(meta.chapterData.GetProgress() * 100) + "%";

			metaData = meta;

			var color = meta.GetColor();
			for (int i = 0, c = colorList.Length; i < c; i++)
			{
				colorList[i].color = color.bg;
			}
			for (int i = 0, c = colorBList.Length; i < c; i++)
			{
				colorBList[i].color = color.text;
			}
		}

		protected override void OnExecute()
		{
			base.OnExecute();
			if (onExecuteEvent != null) onExecuteEvent();
		}

		/// <summary>
		/// del accepts keyboard input only while this slot has focus, and it is reset on focus
		/// loss. Gaining focus switches _sglm to this save's chapter and language.
		/// </summary>
		public override void SetVisualFocus(bool value)
		{
			base.SetVisualFocus(value);
			if (del)
			{
				if (value)
				{
					del.SetKeybordInputBlock(false);
					del.ReactivateCollider();
				}
				else
				{
					del.SetKeybordInputBlock(true);
					del.SetVisualFocus(false);
					del.Reset();
				}
			}
			if (value)
			{
				if (_sglm)
				{
					_sglm.SwitchMenu(metaData.chapterId, metaData.language, false);
				}
			}
			// Clears any self-block left by a del press.
			blockSet.Remove(this);
		}

		#region FILE

		public void Delete(Action onFinish)
		{
			DestroyScreenShot();
			_sglm.Reset();
			onFinish();
		}

		#endregion

		private void OnDestroy()
		{
			DestroyScreenShot();
		}

		private void DestroyScreenShot()
		{
			Destroy(screenShotTexture);
		}

		public override void BlockSet(object block)
		{
			base.BlockSet(block);
			// Mirrors blocks onto del under this button's key, so del follows the file button.
			if (del) del.BlockSet(this);
		}

		public override void BlockRemove(object block)
		{
			base.BlockRemove(block);
			if (del) del.BlockRemove(this);
		}
	}
}
