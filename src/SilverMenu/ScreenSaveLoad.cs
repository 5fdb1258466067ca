/*
 * Drives one shared save/load screen that the static OpenSave, OpenSaveChapterEnd and OpenLoad
 * calls reach through the instance stored in Awake. Open pauses game time and shows a loading
 * panel. It then asks SaveLoad for the save metadata list, and onResult fills pooled file buttons
 * from it. subscribe2Button gives each button confirm dialogs for overwrite or load and for
 * delete. In the save modes a trailing newFile button creates new saves. BlockView locks the list
 * and the back key while a dialog or save is pending, and back undoes the pause, stops the music
 * and calls onClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SilverChapter;
using SilverMenu.Internal;
using SilverSaveLoad;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SilverMenu
{
	public class ScreenSaveLoad : ScreenButtonMenuList<ScreenSaveLoadFileButton>
	{
		/// <summary>
		/// Set in Awake and cleared in OnDestroy; the static open methods dereference it, so the
		/// screen object must have awoken first.
		/// </summary>
		private static ScreenSaveLoad Instance;

		/// <summary>
		/// SAVE_CHAPTER_END lists and saves like SAVE, but passes chapterEnd as true to SaveLoad
		/// and is reached only after a yes/no prompt.
		/// </summary>
		public enum Mode
		{
			SAVE,
			SAVE_CHAPTER_END,
			LOAD
		}

		#region FIELDS

		[SerializeField] private Text title;

		[SerializeField] private GameObject noData;
		[SerializeField] private GameObject loadingDAta;

		[SerializeField] private GameObject dataView;

		[SerializeField] private MenuButtonKey back;

		[SerializeField] private RectTransform selector;

		[SerializeField] private ScreenSaveLoadScroll scroll;
		[SerializeField] public ScreenSaveLoadFileButton saveFileUI;
		[SerializeField] public ScreenSaveLoadFileButton newFile;
		/// <summary>
		/// Pool cloned from the saveFileUI template; Adjust resizes it to the metadata count, and
		/// entry c shows the c-th meta.
		/// </summary>
		private Common.MonoList<ScreenSaveLoadFileButton> saveFileList;

		/// <summary>
		/// Created only in LOAD mode for looping background music; back stops and releases it.
		/// </summary>
		private SEQPlayer seqPlayer;

		#endregion

		/// <summary>
		/// Base scroll speed, restored on each key press before ButtonListener adds speed while the
		/// key is held.
		/// </summary>
		private float scrollSpeed = 1000;

		protected override void Awake()
		{
			base.Awake();

			Instance = this;
			SetKeyId(MenuButtonId.up, MenuButtonId.down);

			saveFileList = new Common.MonoList<ScreenSaveLoadFileButton>(saveFileUI);
		}

		private void Start()
		{
			// Moves the screen under the shared canvas and hides it until Open activates it.
			this.cRectTransform.SetParent(CanvasScript.Transform, false);
			this.cRectTransform.anchoredPosition = Vector2.zero;
			this.cRectTransform.sizeDelta = Vector2.zero;
			this.gameObject.SetActive(false);
		}

		protected override void OnButtonEvent(ButtonEventType btnEvent, ScreenSaveLoadFileButton btn)
		{
			base.OnButtonEvent(btnEvent, btn);
			if (btnEvent == ButtonEventType.InFocus)
			{
				// Keeps the selector 5 units above the focused button's y, and SetAsLastSibling
				// draws it over the buttons.
				this.selector.anchoredPosition = new Vector3(0, focusBtn.AnchoredPosition.y + 5);
				selector.SetAsLastSibling();
			}
		}

		public static void OpenSave(Action onClose)
		{
			Show(Mode.SAVE, onClose);
		}

		public static void OpenSaveChapterEnd(Action onClose)
		{
			// On "no" the screen is never shown and onClose runs at once.
			ScreenYesNo.Show("¿ Guardar partida ?", msgResult =>
			{
				if (msgResult)
				{
					ScreenSaveLoad.Show(ScreenSaveLoad.Mode.SAVE_CHAPTER_END, onClose);
				}
				else
				{
					onClose();
				}
			}, ScreenYesNo.Mode.Normal, false);
		}

		public static void OpenLoad(Action onClose)
		{
			Show(Mode.LOAD, onClose);
		}

		private static void Show(Mode mode, Action onClose)
		{
			Instance.Open(mode, onClose);
		}

		private void Open(Mode mode, Action onClose)
		{
			// Declared before the lambdas so the closures capture them; both are assigned at
			// 256–257, before any callback can run.
			Dictionary<string, ScreenSaveLoadFileButton> btnDic = null;
			bool chapterEnd = false;

			#region Static Actions

			// Maps meta.id to the button, replacing an older mapping left by pool reuse. It fills
			// the display and binds execute and delete handlers to this meta and mode.
			Action<ScreenSaveLoadFileButton, SaveLoad.SaveMeta> subscribe2Button = (btn, meta) =>
			{
				if (btnDic.ContainsKey(meta.id) == false)
				{
					btnDic.Add(meta.id, btn);
				}
				else
				{
					btnDic[meta.id] = btn;
				}

				btn.SetMetaData(meta);
				btn.AddOnDataExecuteListener(
					meta.id,
					(id) =>
					{
						// Locks input before any dialog; every branch below must call
						// BlockView(false) or the screen stays locked.
						BlockView(true);
						switch (mode)
						{
							case Mode.SAVE:
							case Mode.SAVE_CHAPTER_END:
								ScreenYesNo.Show("Sobreescribir N" + meta.number, msgResult =>
								{
									if (msgResult)
									{
										SaveLoad.SaveOverride(meta.id, meta, chapterEnd, (savedMeta, result) =>
										{
											BlockView(false);
											if (result)
											{
												// Looked up through btnDic so the button currently
												// holding this id is refreshed with the returned
												// meta; on failure the screen only unlocks.
												btnDic[meta.id].SetMetaData(savedMeta);
											}
										});
									}
									else
									{
										BlockView(false);
									}
								}, ScreenYesNo.Mode.Warrning, true);
								break;
							case Mode.LOAD:
								ScreenYesNo.Show("Cargar Partida N" + meta.number, msgResult =>
								{
									if (msgResult)
									{
										if (seqPlayer != null)
										{
											seqPlayer.FadeOut(60, -127);
										}

										FullscreenFade.FadeOut(() =>
										{
											meta.Load();
											BlockView(false);
											// End-of-chapter saves call ChapterManager.Load with
											// no id; the others resume from their save id.
											if (meta.endOfChapter == false)
											{
												ChapterManager.Load(meta.id);
											}
											else
											{
												ChapterManager.Load();
											}
										});
									}
									else
									{
										BlockView(false);
									}
								}, ScreenYesNo.Mode.Normal, false);
								break;
							default:
								BlockView(false);
								break;
						}
					},
					id =>
					{
						BlockView(true);
						ScreenYesNo.Show("Borrar N" + meta.number, msgResult =>
						{
							if (msgResult)
							{
								if (SaveLoad.Delete(id))
								{
									BlockView(false);
									// btn.Delete frees the screenshot and then runs this callback.
									// The line count is set to Count-1 before RemoveButton because
									// the button is still in btnList, so 3 buttons give 2 lines.
									btn.Delete(() =>
									{
										btn.gameObject.SetActive(false);
										this.scroll.SetLineCount(this.btnList.Count - 1);
										this.RemoveButton(btn);
										this.saveFileList.Delete(btn);

										// Only LOAD mode can reach zero buttons, because in the
										// save modes newFile stays in the list.
										if (btnList.Count == 0 && mode == Mode.LOAD)
										{
											this.ShowDataView(false);
										}
									});
								}
								else
								{
									BlockView(false);
								}
							}
							else
							{
								BlockView(false);
							}
						}, ScreenYesNo.Mode.Warrning, true);
					}
				);
			};

			#endregion

			this.scroll.SetSpeed(scrollSpeed);

			// Clearing first keeps repeated Open calls from stacking back handlers.
			back.onButtonEvent.RemoveAllListeners();
			back.onButtonEvent.AddListener((ButtonEventType arg0, MenuButtonKey arg1) =>
			{
				if (arg0 == ButtonEventType.Execute)
				{
					SoundPlayer.PlayOnceSE("SE_CANCEL", 1, 1);

					// Matches SilverTime.Pause(this) at 254; OnDestroy also unpauses in case the
					// screen is destroyed while open.
					SilverTime.UnPause(this);
					this.gameObject.SetActive(false);
					back.onButtonEvent.RemoveAllListeners();
					if (seqPlayer != null)
					{
						seqPlayer.Stop();
						seqPlayer.Close();
						seqPlayer = null;
					}
					onClose();
				}
			});

			this.gameObject.SetActive(true);
			this.transform.SetAsLastSibling();

			SilverTime.Pause(this);

			btnDic = new Dictionary<string, ScreenSaveLoadFileButton>();
			chapterEnd = mode == Mode.SAVE_CHAPTER_END;
			Action<List<SaveLoad.SaveMeta>, bool> onResult = (list, result) =>
			{
				dataView.SetActive(true);
				loadingDAta.SetActive(false);

				var btnList = new List<ScreenSaveLoadFileButton>();

				int focusIndex = 0;
				// Records the focused index from the previous list before SetButtonList replaces
				// it, so LOAD can restore the position.
				if (this.focusBtn) focusIndex = this.btnList.IndexOf(this.focusBtn);

				this.saveFileList.Adjust(list.Count);

				this.scroll.SetLineCount(list.Count);
				{
					int c = 0;
					foreach (var meta in list)
					{
						btnList.Add(saveFileList[c]);
						subscribe2Button(saveFileList[c], meta);
						c++;
					}
				}

				switch (mode)
				{
					case Mode.SAVE:
					case Mode.SAVE_CHAPTER_END:
						this.ShowDataView(true);
						// newFile goes last and takes focus. With 4 saves it sits at index 4, and
						// the scroll jumps there.
						btnList.Add(newFile);
						newFile.cRectTransform.SetAsLastSibling();
						this.SetButtonList(btnList);
						this.scroll.SetLineCount(this.btnList.Count);
						this.SetFocusOn(btnList.Count - 1);
						this.scroll.MoveInstantly(btnList.Count - 1);
						break;
					case Mode.LOAD:
						this.SetButtonList(btnList);
						this.scroll.SetLineCount(this.btnList.Count);
						if (list.Count > 0)
						{
							this.SetFocusOn(focusIndex);
							this.scroll.MoveInstantly(focusIndex);
							this.ShowDataView(true);
						}
						else
						{
							this.ShowDataView(false);
						}
						break;
				}
			};
			// AddOnExecuteListener replaces the previous handler, so reopening does not stack it.
			// After saving, the pool grows by one, the new button is wired, and newFile is
			// re-added so it stays last; focus moves to the new save.
			newFile.AddOnExecuteListener(() =>
			{
				BlockView(true);
				SaveLoad.SaveNew(chapterEnd, (dataId, meta, result) =>
				{
					saveFileList.Adjust(saveFileList.Count + 1);
					var i = saveFileList.Count - 1;
					var btn = saveFileList[i];
					subscribe2Button(btn, meta);
					AddButton(btn);

					newFile.cRectTransform.SetAsLastSibling();
					AddButton(newFile);
					scroll.SetLineCount(btnList.Count);
					SetFocusOn(i);

					BlockView(false);
				});
			});

			// Shows the loading state and blocks back until ShowDataView lifts the block once
			// results arrive.
			noData.SetActive(false);
			loadingDAta.SetActive(true);
			dataView.SetActive(false);

			back.BlockSet(this);
			SaveLoad.GetSaveFileMetaList(onResult);
			switch (mode)
			{
				case Mode.SAVE:
					newFile.gameObject.SetActive(true);
					title.text = "Guardar partida";
					break;
				case Mode.SAVE_CHAPTER_END:
					newFile.gameObject.SetActive(true);
					title.text = "Guardar partida";
					break;
				case Mode.LOAD:
					newFile.gameObject.SetActive(false);
					title.text = "Cargar partida";

					// Loops the track for as long as the load screen stays open.
					seqPlayer = SEQPlayer.GetPlayer("Remix/D05_Moon");
					seqPlayer.SetPlayMode(SEQPlayer.XA_MODE.XA_REPEAT_MODE);
					seqPlayer.Open();
					seqPlayer.Play();
					break;
			}
		}

		protected override void Update()
		{
			base.Update();
			// A press starts the repeat coroutine and a release stops all coroutines.
			if (SilverInput.GetButtonDown(keyDecrease) || SilverInput.GetButtonDown(keyIncrease))
			{
				this.scroll.SetSpeed(scrollSpeed);
				StartCoroutine(ButtonListener());
			}
			else if (SilverInput.GetButtonUp(keyDecrease) || SilverInput.GetButtonUp(keyIncrease))
			{
				StopAllCoroutines();
			}
		}

		/// <summary>
		/// Uses unscaled time because game time is paused while the screen is open. Every 0.2 s the
		/// cursor moves 1+acceleration steps, and each full second adds 1 step and 900 speed. After
		/// 2 s of holding, that gives 3-step moves at a speed of 2800.
		/// </summary>
		private IEnumerator ButtonListener()
		{
			int acceleration = 0;
			float speedAcc = 900;
			float t = 0;
			float t2 = 0;
			while (true)
			{
				if (t >= 0.2f)
				{
					if (SilverInput.GetButton(keyDecrease))
					{
						MoveCursor(-1 - acceleration);
					}
					else if (SilverInput.GetButton(keyIncrease))
					{
						MoveCursor(1 + acceleration);
					}

					t = 0;
				}
				if (t2 >= 1)
				{
					acceleration++;
					scroll.SetSpeed(scroll.GetSpeed() + speedAcc);

					t2 = 0;
				}
				yield return null;
				t += Time.unscaledDeltaTime;
				t2 += Time.unscaledDeltaTime;
			}
		}

		/// <summary>
		/// Also scrolls so the newly focused line is visible.
		/// </summary>
		public override void SetFocusOn(int activeButtonIndex)
		{
			base.SetFocusOn(activeButtonIndex);
			OnIndexMoveTo(activeButtonIndex);
		}

		private void OnDestroy()
		{
			SilverTime.UnPause(this);
			Instance = null;
		}

		#region SCROLL IMPLEMENT

		/// <summary>
		/// Clamps instead of wrapping: past the top stays at 0, and past the bottom stays at the
		/// last button.
		/// </summary>
		protected override int OnIndexWentNegative()
		{
			return 0;
		}

		protected override int OnIndexWentOverMax()
		{
			return btnList.Count - 1;
		}

		protected override void OnIndexMoveTo(int index)
		{
			base.OnIndexMoveTo(index);

			scroll.MakeLineVisibleInView(index);
		}

		#endregion

		#region View

		/// <summary>
		/// Always lifts the back block set at 333, whether data or the empty panel is shown.
		/// </summary>
		private void ShowDataView(bool value)
		{
			noData.SetActive(!value);
			dataView.SetActive(value);
			back.BlockRemove(this);
		}

		/// <summary>
		/// Locks or unlocks every list button together with the back key.
		/// </summary>
		private void BlockView(bool value)
		{
			BlockAll(value);

			if (value)
			{
				back.BlockSet(this);
			}
			else
			{
				back.BlockRemove(this);
			}
		}

		#endregion
	}
}
