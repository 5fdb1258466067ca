/*
 * Drives the chapter select screen, which has two side panels, an optional Continue button and a
 * back button. Each side panel wraps a ChapterSelector: Transmitter chapters are on the left and
 * Placebo chapters on the right. Start fills the selectors from ChapterManager and picks the first
 * focus. Update turns directional input into focus changes or into Move calls that slide the whole
 * panel sideways. The pos field is the shared state: most handlers act only at Position.Center,
 * and Move sets it at once while MoveAnim animates and calls OnMoveEnd to open that side's
 * selector. Picking a chapter or Continue blocks input, fades the music and screen, then starts
 * the chapter or restores the save.
 */
using SilverChapter;
using SilverMenu.Internal;
using SilverSaveLoad;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TELRIMEX;

namespace SilverMenu.Chapter
{
    public class ChapterMenuTop : ScreenButtonMenu<MenuButtonSimple>
    {
        [SerializeField]
        private MenuButtonKey backButton;

        [SerializeField]
        private SelectChapterAnimation selectChapterAnimation;

        [SerializeField]
        private Story left;

        [SerializeField]
        private Story right;

        [SerializeField]
        private MenuButtonSimple btnContinue;

        private enum Position
        {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// Set while MoveAnim runs and cleared by OnMoveEnd at the slide's midpoint; the back
        /// button ignores Execute while it is true.
        /// </summary>
        private bool isMoving = false;

        /// <summary>
        /// Input names for SilverInput, cached once in Awake from the MenuButtonId values.
        /// </summary>
        private string keyMenuUp;
        private string keyMenuDown;
        private string keyMenuLeft;
        private string keyMenuRight;
        private string keyMenuBack;


        /// <summary>
        /// As an enum field its default is Left, the first member; Reset sets it to Center.
        /// </summary>
        private Position pos;

        /// <summary>
        /// Player for the music looping on this screen. bgmSelect replaces it each time a chapter
        /// is highlighted, so later FadeOut calls act on the latest track.
        /// </summary>
        private SEQPlayer seqPlayer;

        [Serializable]
        private class Story
        {
            [SerializeField]
            public MenuButtonSimple btn;

            [SerializeField]
            private ChapterSelector chapterSelector;

            [SerializeField]
            private GameObject waitHolder;

            public void ShowChapter()
            {
                chapterSelector.Show();
            }

            public void HideChapter()
            {
                chapterSelector.Hide();
            }

            public void Focus(bool value)
            {
                this.btn.Focus(value);
            }

            public void Reset()
            {
                this.chapterSelector.Visibility(false);
            }

            public void SubscribeToChapterSelector(Action<ChapterInfo> callback)
            {
                this.chapterSelector.Subscribe(callback);
            }

            public void SetChapters(ChapterInfo[] chapterInfo, int defaultSecetion)
            {
                this.chapterSelector.SetChapters(chapterInfo, defaultSecetion);
            }

            public void SetBGMSelectAction(Action<SystemManager.Chapter> action)
            {
                this.chapterSelector.SetBGMSelect(action);
            }

            /// <summary>
            /// Disabling the components stops their Update calls, so the selector no longer reads
            /// submit or scroll input.
            /// </summary>
            public void Block()
            {
                this.chapterSelector.enabled = false;
                this.btn.enabled = false;
            }

            /// <summary>
            /// True shows the button and hides waitHolder; false hides the button and shows
            /// waitHolder in its place.
            /// </summary>
            public void Active(bool value)
            {
                this.btn.gameObject.SetActive(value);
                if (waitHolder.gameObject != null) {
                    if (!value)
                    {
                        waitHolder.SetActive(true);
                    }
                    else
                    {
                        waitHolder.SetActive(false);
                    }

                }
            }

            public bool IsActive()
            {
                return this.btn.gameObject.activeSelf;
            }
        }

		/// <summary>
		/// Both selectors share OnChapterSelection and bgmSelect, so either side can start a
		/// chapter or change the music.
		/// </summary>
		protected override void Awake()
        {
			base.Awake();
			SilverSettings.ApplyCurrentSettings();
            left.btn.onExecuteEvent = OnBtnLeft;
            right.btn.onExecuteEvent = OnBtnRight;
            btnContinue.onExecuteEvent = OnBtnContinue;

            keyMenuUp = MenuButtonId.up.ToString();
            keyMenuDown = MenuButtonId.down.ToString();
            keyMenuLeft = MenuButtonId.left.ToString();
            keyMenuRight = MenuButtonId.right.ToString();
            keyMenuBack = MenuButtonId.movemenuback.ToString();
            left.SubscribeToChapterSelector(OnChapterSelection);
            right.SubscribeToChapterSelector(OnChapterSelection);
            left.SetBGMSelectAction(this.bgmSelect);
            right.SetBGMSelectAction(this.bgmSelect);

            FullscreenFade.FadeIn(() => { });
            // The back button only acts at Center when no slide is running. BlockSet stops it from
            // firing again during the fade before the main menu loads.
            backButton.onButtonEvent.AddListener((ButtonEventType arg0, MenuButtonKey arg1) =>
            {
                if (this.pos == Position.Center)
                {
                    switch (arg0)
                    {
                        case ButtonEventType.Execute:
                            if (!isMoving)
                            {
								
								backButton.BlockSet(this);
                                FullscreenFade.FadeOut(() => {
                                    SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);
                                    ScreenMainMenu.LoadScene();
                                });
							}
                            break;
                    }
                }
            });
            // The menu loop starts in repeat mode; bgmSelect swaps it out once a selector is
            // shown.
            this.seqPlayer = SEQPlayer.GetPlayer("SE/XA_SELECT");
            this.seqPlayer.SetPlayMode(SEQPlayer.XA_MODE.XA_REPEAT_MODE);
            this.seqPlayer.Open();
            this.seqPlayer.Play();
        }

        /// <summary>
        /// Called by either selector when a chapter button executes. Blocking both sides and
        /// disabling this component stops all further input here, so a second pick cannot start
        /// during the fade. The chapter starts only after the screen has faded out.
        /// </summary>
        private void OnChapterSelection(ChapterInfo chapterInfo)
        {
            this.left.Block();
            this.right.Block();
            this.enabled = false;
			this.seqPlayer.FadeOut(60, -127);
			SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);
			FullscreenFade.FadeOut(()=> {
                ChapterManager.PlayChapter(chapterInfo.chapter);
            });
        }

        /// <summary>
        /// In a side view, a button that loses focus is un-highlighted and focusBtn is pointed back
        /// to that side's button. Update only reads input while focusBtn is non-null, so this keeps
        /// the arrow and back keys working in the side view.
        /// </summary>
        protected override void OnButtonEvent(ButtonEventType btnEvent, MenuButtonSimple btn)
        {
            base.OnButtonEvent(btnEvent, btn);

            switch (btnEvent)
            {
                case ButtonEventType.OutFocus:
                    if (this.pos != Position.Center)
                    {
                        btn.SetVisualFocus(false);
                        if (this.focusBtn == btn)
                        {
                            this.focusBtn = null;
                        }
                        switch (this.pos)
                        {
                            case Position.Left:
                                this.focusBtn = this.left.btn;
                                break;
                            case Position.Right:
                                this.focusBtn = this.right.btn;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills both sides from the open chapters and hides an empty side. Continue is hidden when
        /// there is no save, then the visible buttons go to SetButtonList.
        /// </summary>
        private void Start()
        {
            this.left.Reset();
            this.right.Reset();
            List<MenuButtonSimple> listOfButtons = new List<MenuButtonSimple>();
            var T = ChapterManager.GetOpenChapterInfo(Section.Transmitter);
            var P = ChapterManager.GetOpenChapterInfo(Section.Placebo);
            // -1 means no preset; ChapterSelector.SetChapters turns a negative index into the last
            // chapter.
            int centerSelection = -1;

            int transmitterCount = T.Length,
                placeboCount = P.Length;

            SystemManager.Chapter defaultSelected = ChapterManager.GetDefaultSelectedChapter();

            if (transmitterCount > 0)
            {
                if (defaultSelected != SystemManager.Chapter.INVALID)
                {
                    // FindIndex returns -1 when the default chapter is not among the open
                    // Transmitter chapters, which again means the last one.
                    centerSelection = Array.FindIndex(T, (obj) => obj.chapter == defaultSelected);
                }
                    
                this.left.SetChapters(T, centerSelection);
                listOfButtons.Add(this.left.btn);
            }
            else
            {
                this.left.Active(false);
            }

            if (placeboCount > 0)
            {
                // With no default chapter, centerSelection is still -1 here, so the right side
                // also starts on its last chapter.
                if(defaultSelected == SystemManager.Chapter.INVALID) {
                    this.right.SetChapters(P, centerSelection);
                }
                else {
                    // Maps a Transmitter default to a Placebo index, e.g. T03_Parade gives 2. Any
                    // other chapter keeps the value left by the Transmitter search. SetChapters
                    // caps the index at the last entry, so 4 with three Placebo chapters becomes
                    // 2.
                    switch (defaultSelected) 
                    {
                        case SystemManager.Chapter.T01_Decoyman:
                            centerSelection = 0;
                            break;
                        case SystemManager.Chapter.T02_Spectoram:
                            centerSelection = 1;
                            break;
                        case SystemManager.Chapter.T03_Parade:
                            centerSelection = 2;
                            break;
                        case SystemManager.Chapter.T04_Kamuidrome:
                            centerSelection = 3;
                            break;
                        case SystemManager.Chapter.T05_Lifecut:
                            centerSelection = 4;
                            break;
                        case SystemManager.Chapter.T06_Danwa:
                            centerSelection = 4;
                            break;
                    }
                    this.right.SetChapters(P, centerSelection);
                }
                listOfButtons.Add(this.right.btn);
            }
            else
            {
                this.right.Active(false);
            }

            // Continue is offered only when ChapterManager reports a non-empty save meta file id;
            // OnBtnContinue loads that same id.
            bool continueAvailable = !string.IsNullOrEmpty(ChapterManager.GetSaveMetaFileId());

            if (continueAvailable)
            {
                this.btnContinue.Focus(true);
                listOfButtons.Add(this.btnContinue);
            }
            else
            {
                this.btnContinue.gameObject.SetActive(false);
            }

            this.SetButtonList(listOfButtons);
            
            // After SetButtonList, focus goes to Continue if it is visible, otherwise to the left
            // button if that side has chapters; with neither, no focus is set here.
            if (this.btnContinue.gameObject.activeSelf)
            {
                this.btnContinue.Focus(true);
            }
            else if (this.left.IsActive())
            {
                this.left.Focus(true);
            }
        }

		/// <summary>
		/// Called by the selectors on Show and on every scroll. Fades out and closes the current
		/// track, then opens the chapter's track in repeat mode and stores it as seqPlayer.
		/// Transmitter chapters pass 100 to Play2 and all others 127; any chapter not listed falls
		/// back to the menu loop.
		/// </summary>
		public void bgmSelect(SystemManager.Chapter chapter) {
			this.seqPlayer.FadeOutClose(60);
            string play_track = "SE/XA_SELECT";
            sbyte play_channel = 127;

            switch (chapter) {
                // Transmitter
                case SystemManager.Chapter.T00_Lunatic: play_track = "Remix/00_LUNATICS"; play_channel=100; break;
                case SystemManager.Chapter.T01_Decoyman: play_track = "Remix/01_DECOYMAN"; play_channel=100; break;
                case SystemManager.Chapter.T02_Spectoram: play_track = "Remix/02_SPECTRUM"; play_channel=100; break;
                case SystemManager.Chapter.T03_Parade: play_track = "Remix/03_PARADE"; play_channel=100; break;
                case SystemManager.Chapter.T04_Kamuidrome: play_track = "Remix/04_KAMUIDROME"; play_channel=100; break;
                case SystemManager.Chapter.T05_Lifecut: play_track = "Remix/05_LIFECUT"; play_channel=100; break;
                case SystemManager.Chapter.T06_Danwa: play_track = "Remix/06_TAMURA"; play_channel=100; break;
                case SystemManager.Chapter.T07_Whiteout: play_track = "Remix/07_WHITEOUT"; play_channel=100; break;


                // Placebo
                case SystemManager.Chapter.P01_RDE: play_track = "Remix/01_YUME"; break;
                case SystemManager.Chapter.P02_RSP: play_track = "Remix/02_HANA"; break;
                case SystemManager.Chapter.P03_RPA: play_track = "Remix/03_TSUKI"; break;
                case SystemManager.Chapter.P04_RKA: play_track = "Remix/04_AI"; break;
                case SystemManager.Chapter.P05_RLI: play_track = "Remix/05_HIKARI"; break;
                case SystemManager.Chapter.P06_YAMI: play_track = "Remix/06_YAMI"; break;
				default: play_track = "SE/XA_SELECT"; break;
			}

			this.seqPlayer = SEQPlayer.GetPlayer(play_track);
			this.seqPlayer.SetPlayMode(SEQPlayer.XA_MODE.XA_REPEAT_MODE);
			this.seqPlayer.Open();
			this.seqPlayer.Play2(play_channel, play_channel);
		}

		/// <summary>
		/// Reads at most one direction per frame, checked in the order up, down, right, left. At
		/// Center, up and down move focus between Continue and the left button, while left and
		/// right focus a side button or open that side. In a side view, pressing toward the center
		/// or the back key closes it.
		/// </summary>
		protected override void Update()
        {
            base.Update();
            if(focusBtn != null)
            {
                int vertical = 0;
                int horizontal = 0;
                if (SilverInput.GetButtonDown(keyMenuUp))
                {
                    vertical++;
                }
                else if(SilverInput.GetButtonDown(keyMenuDown))
                {
                    vertical--;
                }
                else if(SilverInput.GetButtonDown(keyMenuRight))
                {
                    horizontal++;
                } 
                else if (SilverInput.GetButtonDown(keyMenuLeft))
                {
                    horizontal--;
                }

                switch (this.pos)
                {
                    case Position.Center:
                        if (vertical != 0)
                        {
                            // Down focuses Continue from any other button; up from Continue goes
                            // to the left button.
                            if (vertical < 0 && this.focusBtn != this.btnContinue)
                            {
                                this.btnContinue.Focus(true);
                            }
                            else if (vertical > 0 && this.focusBtn == this.btnContinue)
                            {
                                this.left.Focus(true);
                            }
                        }

                        if (horizontal != 0)
                        {
                            if (horizontal < 0)
                            {
                                // The first press only moves focus; a second press toward the same
                                // side opens it.
                                if (this.focusBtn != this.left.btn)
                                {
                                    this.left.Focus(true);
                                } else
                                {
                                    this.OnBtnLeft();
                                }
                            }
                            else if (horizontal > 0)
                            {
                                if (this.focusBtn != this.right.btn)
                                {
                                    this.right.Focus(true);
                                } else
                                {
                                    this.OnBtnRight();
                                }
                            }
                        }
                        break;
					case Position.Left:
						// Right or back closes the left view; Move then unblocks the buttons and
						// re-highlights the left button if it kept focus.
						if (horizontal > 0 || SilverInput.GetButtonDown(keyMenuBack))
						{
							left.HideChapter();
							Move(Position.Center);
						}
						break;
                    case Position.Right:
                        if (horizontal < 0 || SilverInput.GetButtonDown(keyMenuBack))
                        {
                            right.HideChapter();
                            Move(Position.Center);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// From Center, slides to the left view and blocks every menu button except the right one
        /// and Continue, which stay usable as ways out. In the Left view the left button is
        /// blocked, so the other branch is reached from the Right view; it closes the right
        /// selector and returns to Center.
        /// </summary>
        private void OnBtnLeft()
        {
            if(this.pos != Position.Center)
            {
                right.HideChapter();
                Move(Position.Center);
            }
            else
            {
				this.selectChapterAnimation.TurnAllLeftPanelOn();
                this.Move(Position.Left);
                this.SetBlockAll(true);
                this.right.btn.BlockRemove(this);
                this.btnContinue.BlockRemove(this);
            }
        }

        /// <summary>
        /// Mirror of OnBtnLeft: opens the right view from Center, or closes the left selector and
        /// returns when called from the Left view.
        /// </summary>
        private void OnBtnRight()
        {
            if (this.pos != Position.Center)
            {
                this.left.HideChapter();
                this.Move(Position.Center);
            }
            else
            {
                this.selectChapterAnimation.TurnAllRightPanelOn();
                this.Move(Position.Right);
                this.SetBlockAll(true);
                this.left.btn.BlockRemove(this);
                this.btnContinue.BlockRemove(this);
            }
        }

        /// <summary>
        /// Closes both selectors, blocks input, fades the music and screen, then loads the save. On
        /// success Restore takes over. On a null result the screen fades back in and the buttons
        /// are unblocked so the player can choose again.
        /// </summary>
        private void OnBtnContinue()
        {
            this.right.HideChapter();
            this.left.HideChapter();
            this.Move(Position.Center);
            this.SetBlockAll(true);
            this.seqPlayer.FadeOut(60, -127);
            FullscreenFade.FadeOut(()=> {
                SaveLoad.Load(ChapterManager.GetSaveMetaFileId(), (SaveLoad.SaveFile result) =>
                {
                    if (result != null)
                    {
                        result.Restore(()=> {});
                    } else {
                        FullscreenFade.FadeIn(() => {
                            SetBlockAll(false);
                        });
                    }
                        
                });
            });
        }

        /// <summary>
        /// In a side view the base Execute handling is skipped; the open ChapterSelector reads its
        /// own submit key.
        /// </summary>
        protected override void OnExecuteButton()
        {
            if (pos == Position.Center)
            {
                base.OnExecuteButton();
            }
        }

        /// <summary>
        /// pos changes at once, before the slide ends, so handlers already see the new view.
        /// StopAllCoroutines cancels a slide in progress, and the new one starts from the current
        /// position. Returning to Center unblocks the buttons, turns off the side panels and
        /// restores the side button's highlight if it still has focus.
        /// </summary>
        private void Move(Position movePos)
        {
            this.StopAllCoroutines();
            this.StartCoroutine(MoveAnim(movePos));

            Position originPos = this.pos;
            this.pos = movePos;

            if (this.pos == Position.Center)
            {
                SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1f, 1f);
                this.SetBlockAll(false);
                this.selectChapterAnimation.TurnAllPanelOff();
				switch (originPos)
                {
                    case Position.Left:
                        if(this.focusBtn == this.left.btn)
                        {
                            this.left.btn.SetVisualFocus(true);
                        }
                        break;
                    case Position.Right:
                        if (this.focusBtn == this.right.btn)
                        {
                            this.right.btn.SetVisualFocus(true);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Slides this RectTransform over about one second, as t falls from 1 by deltaTime per
        /// frame. Center targets x = 0. With a parent 1920 wide and sizeDelta.x of 2400, Right
        /// targets -240 and Left targets +240.
        /// </summary>
        private IEnumerator MoveAnim(Position movePos)
        {
            this.isMoving = true;
            Vector2 origin = this.cRectTransform.anchoredPosition;
            Vector2 targetPosition = Vector2.zero;
            Rect parentRect = this.cRectTransform.parent.GetComponent<RectTransform>().rect;
            switch (movePos)
            {
                case Position.Right:
                    targetPosition.x = ((parentRect.width - this.cRectTransform.sizeDelta.x) * 0.5f);
                    break;
                case Position.Left:
                    targetPosition.x = ((this.cRectTransform.sizeDelta.x - parentRect.width) * 0.5f);
                    break;
            }

            float t = 1;
            bool onceCompleted = true;

            while (t >= 0)
            {
                // Blends two easing curves: at t = 0.5, v = 0.9375 and v1 = 0.25, so alpha = 0.25
                // + 0.6875 × 0.9375 ≈ 0.89. Alpha runs from 0 at t = 1 to 1 at t = 0.
                float v = 1f - t * t * t * t;
                float v1 = (1 - t) * (1 - t);
                float alpha = Mathf.Lerp(v1, v, v);
                this.cRectTransform.anchoredPosition = Vector2.Lerp(origin, targetPosition, alpha);
                // OnMoveEnd fires once, as soon as the slide passes halfway, so the selector
                // appears and isMoving clears before the motion ends.
                if(onceCompleted && alpha > 0.5f)
                {
                    onceCompleted = false;
                    this.OnMoveEnd(movePos);   
                }
                yield return null;
                t -= Time.deltaTime * 1f;
            }
            // The last frame can stop with t just above 0, so the position is snapped to the exact
            // target.
            this.cRectTransform.anchoredPosition = targetPosition;
        }

        /// <summary>
        /// Opens the selector of the side just reached; moving to Center only clears isMoving.
        /// </summary>
        private void OnMoveEnd(Position movePosition)
        {
            this.isMoving = false;
            switch (movePosition)
            {
                case Position.Left:
                    this.left.ShowChapter();
                    break;
                case Position.Right:
                    this.right.ShowChapter();
                    break;
            }
        }

        /// <summary>
        /// Also puts the view back to Center.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.pos = Position.Center;
        }
    }
}
