/*
 * Shows one side's chapters as a vertical column. SetChapters fills a MonoList of ChapterButton
 * copies and stores a default index. Show activates the object, uses that default on first use,
 * snaps the column so the selected chapter is centred and restyles the buttons by distance from
 * it. The up and down buttons and the mouse wheel go through ScrollChapterList, which animates the
 * column and updates the arrows, title and music callback. Executing a chapter button passes its
 * ChapterInfo to the subscribed callback. Blocks on the buttons use this selector as the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SilverMenu.Internal;
using Common;
using UnityEngine.EventSystems;
using TELRIMEX;

namespace SilverMenu.Chapter
{
    public class ChapterSelector : MonoCached
    {
        [SerializeField]
        private TurnTable lightPoint;

        [SerializeField]
        private RectTransform chapterContainer;

        [SerializeField]
        private float yToolOffset;

        [SerializeField]
        private ChapterButton chapterButton;
        
        [SerializeField]
        private ChapterTitle chapterTitle;

        [SerializeField]
        private MenuButtonKey up;

        [SerializeField]
        private MenuButtonKey down;

        [SerializeField]
        private GameObject arrowHolder;

        private MenuButtonKey[] btnArray;

        /// <summary>
        /// Null until the first Show; after that it persists across Hide and Show.
        /// </summary>
        private ChapterButton selectedChapter;

        private MonoList<ChapterButton> chapterList;

        private Action<SilverChapter.ChapterInfo> chapterSelectionCallBack;

        private Action<SystemManager.Chapter> bgmSelect;

        private int defaultSelectioIndex = 0;

        /// <summary>
        /// scale is applied to every non-selected button. scrollSpeed divides the animation time,
        /// so a MoveContainer slide takes about a third of a second.
        /// </summary>
        private float scale = 0.75f, scrollSpeed = 3;

        /// <summary>
        /// Every ChapterButton the list builds gets OnChapterButtonEvent, and both arrow buttons
        /// share OnButtonEvent.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.chapterList = new MonoList<ChapterButton>(this.chapterButton);
            this.chapterList.OnBuildElement((ChapterButton obj) =>
            {
                obj.onButtonEvent.AddListener(this.OnChapterButtonEvent);
            });
            up.onButtonEvent.AddListener(this.OnButtonEvent);
            down.onButtonEvent.AddListener(this.OnButtonEvent);
        }

        public void Subscribe(Action<SilverChapter.ChapterInfo> callback)
        {
            chapterSelectionCallBack = callback;
        }

        public void SetBGMSelect(Action<SystemManager.Chapter> _bgmSelect) {
            this.bgmSelect = _bgmSelect;
        }

        /// <summary>
        /// Resizes the list to the chapter count and clamps the default index. With 5 chapters, 7
        /// becomes 4, and any negative value also becomes 4.
        /// </summary>
        public void SetChapters(SilverChapter.ChapterInfo[] chapters, int defaultSelection)
        {
            this.chapterList.Adjust(chapters.Length);
            for(int i = 0, length = chapters.Length; i < length; i++)
            {
                this.chapterList[i].SetData(chapters[i]);
            }
            this.defaultSelectioIndex = Mathf.Min(defaultSelection, chapters.Length - 1) ;

            if (this.defaultSelectioIndex < 0)
            {
                this.defaultSelectioIndex = chapters.Length - 1;
            }
        }

        /// <summary>
        /// Only Execute is handled. The callback is invoked directly, so Subscribe must have run
        /// before a chapter can be executed.
        /// </summary>
        protected void OnChapterButtonEvent(ButtonEventType eventType, ChapterButton btn)
        {
            switch (eventType)
            {
                case ButtonEventType.Execute:
                    this.chapterSelectionCallBack(btn.GetChapterInfo());
                    break;
            }
        }

        /// <summary>
        /// Up lowers and down raises the selected index. ScrollChapterList ignores an index outside
        /// the list, but the light and sound still play.
        /// </summary>
        protected void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn)
        {
            switch (eventType)
            {
                case ButtonEventType.Execute:
                    if(this.chapterList.Count > 0)
                    {
                        this.lightPoint.PlayLight();
                        
                        int currentSelectionIndex = this.chapterList.GetElementIndex(this.selectedChapter);
                        if(btn == this.up)
                        {
                            currentSelectionIndex--;
                        }
                        else if(btn == this.down)
                        {
                            currentSelectionIndex++;
                        }

						SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                        this.ScrollChapterList(currentSelectionIndex);
                    }
                    break;
            }
        }

        /// <summary>
        /// Centres the chosen button by moving the container to the negative of its y position. It
        /// then updates the arrows, button styles, title and music callback.
        /// </summary>
        private void ScrollChapterList(int nextChapterIndex)
        {
            if (nextChapterIndex >= 0 && nextChapterIndex < this.chapterList.Count)
            {
                this.selectedChapter = this.chapterList[nextChapterIndex];
                this.MoveTo(new Vector2(0, -this.selectedChapter.cRectTransform.anchoredPosition.y));
                this.UpdateControlButton();
                this.UpdateButtons(nextChapterIndex, false);
                this.chapterTitle.ChangeTo(this.chapterList[nextChapterIndex].GetChapterInfo().GetChapterSelectionTitle(SilverSettings.PropLanguage.GetValue()));
                if(this.bgmSelect != null) {
                    this.bgmSelect(this.chapterList[nextChapterIndex].GetChapterInfo().chapter);
                }

                SoundPlayer.PlayOnceSE("SE_CHEKERS1", 0.125f, 1f);
            }
        }

        /// <summary>
        /// Deactivates and blocks the arrow at either end of the list. An arrow is reactivated only
        /// if it was inactive, so BlockRemove is not repeated on an active one. With one chapter
        /// both arrows end up inactive.
        /// </summary>
        private void UpdateControlButton()
        {
            int selectedChapterIndex = this.chapterList.GetElementIndex(this.selectedChapter);

            if (selectedChapterIndex == this.chapterList.Count - 1)
            {
                this.down.SetState(ButtonState.Inactive);
                this.down.BlockSet(this);
            }
            else if (this.down.buttonState == ButtonState.Inactive)
            {
                this.down.SetState(ButtonState.Active);
                this.down.BlockRemove(this);
            }

            if (selectedChapterIndex == 0)
            {
                this.up.SetState(ButtonState.Inactive);
                this.up.BlockSet(this);
            }
            else if (this.up.buttonState == ButtonState.Inactive)
            {
                this.up.SetState(ButtonState.Active);
                this.up.BlockRemove(this);
            }
        }

        /// <summary>
        /// Update only runs while the object is active and the component enabled. Wheel down
        /// (negative y) moves one chapter further down the list and wheel up one back.
        /// </summary>
        private void Update()
        {
            if (SilverInput.GetButtonDown("SubmitKeyOnly") && this.selectedChapter != null)
            {
                this.selectedChapter.Execute();
            }
            else if(Input.mouseScrollDelta.y != 0)
            {
                int next = this.chapterList.GetElementIndex(this.selectedChapter);
                if(Input.mouseScrollDelta.y < 0)
                {
                    next++;
                } else
                {
                    next--;
                }
                this.ScrollChapterList(next);
                this.UpdateControlButton();
            }
        }

        private void MoveTo(Vector2 nextPos)
        {
            this.StopAllCoroutines();
            this.StartCoroutine(MoveContainer(nextPos));
        }

        /// <summary>
        /// Eases with 1 - t⁴ over about 1/scrollSpeed seconds; at t = 0.5 the column has covered
        /// 0.9375 of the way. yToolOffset is subtracted from the target, as in
        /// SetContainerPosition.
        /// </summary>
        private IEnumerator MoveContainer(Vector2 nextPos)
        {
            Vector2 origin = this.chapterContainer.anchoredPosition;
            nextPos.y -= this.yToolOffset;
            float t = 1;
            while (t >= 0)
            {
                float v = 1f - t * t * t * t;
                this.chapterContainer.anchoredPosition = Vector2.Lerp(origin, nextPos, v);
                yield return null;
                t -= Time.deltaTime * this.scrollSpeed;
            }
            this.chapterContainer.anchoredPosition = nextPos;
        }

        private void SetContainerPosition(Vector3 position)
        {
            position.y -= this.yToolOffset;
            this.chapterContainer.anchoredPosition = position;
        }

        private void BlockAll(bool value)
        {
            if (value)
            {
                this.up.BlockSet(this);
                this.down.BlockSet(this);
                for (int i = 0, length = this.chapterList.Count; i < length; i++)
                {
                    this.chapterList[i].BlockSet(this);
                }
            }
            else
            {
                this.down.BlockRemove(this);
                this.up.BlockRemove(this);
                for (int i = 0, length = this.chapterList.Count; i < length; i++)
                {
                    this.chapterList[i].BlockRemove(this);
                }
            }
        }

        /// <summary>
        /// Unblocks the buttons and activates the object before choosing the selection. The layout
        /// rebuild runs before reading the selected button's AnchoredPosition, so positions of
        /// freshly filled buttons are current.
        /// </summary>
        public void Show()
        {
            BlockAll(false);
            this.gameObject.SetActive(true);

            if (!this.selectedChapter)
            {
                this.chapterList[this.defaultSelectioIndex].Focus(true);
                this.selectedChapter = this.chapterList[this.defaultSelectioIndex];
            }

            int centerIndex = this.chapterList.GetElementIndex(this.selectedChapter);
            
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.chapterContainer); 
            this.SetContainerPosition(new Vector2(0, -this.selectedChapter.AnchoredPosition.y));
            this.UpdateControlButton();
            this.UpdateButtons(centerIndex, true);

            int i1, i2, distance;

            // Neighbours within three places are first set instantly (speed -1) with a second
            // value of 0. They are then animated to 1 - distance/3: 0.67 at distance 1, 0.33 at 2
            // and 0 at 3. The selected button goes from 0 to 1 the same way.
            for (i1 = 0, i2 = this.chapterList.Count; i1 < i2; i1++)
            {
                if (i1 == centerIndex)
                {
                    continue;
                }

                distance = Mathf.Abs(centerIndex - i1);
                if (distance <= 3)
                {
                    this.chapterList[i1].Transform(this.scale, 0, -1);
                    this.chapterList[i1].Transform(this.scale, 1 - distance / (float)3, this.scrollSpeed);
                }
            }

            this.selectedChapter.Transform(1, 0, -1);
            this.selectedChapter.Transform(1, 1, this.scrollSpeed);
            this.up.InitVisibility(false);
            this.up.Show();
            this.down.InitVisibility(false);
            this.down.Show();
            this.chapterTitle.SetText(this.chapterList[centerIndex].GetChapterInfo().GetChapterSelectionTitle(SilverSettings.PropLanguage.GetValue()));
            if(this.bgmSelect != null) {
                this.bgmSelect(this.chapterList[centerIndex].GetChapterInfo().chapter);
            }
            this.arrowHolder.SetActive(false);

        }

        /// <summary>
        /// A speed of -1 is passed when instantly is true. Every button except the centre one is
        /// blocked, leaving only the centred chapter unblocked. Buttons more than three places away
        /// get a second value of 0.
        /// </summary>
        private void UpdateButtons(int centerIndex, bool instantly)
        {
            float scrollSpeed = this.scrollSpeed;
            if (instantly)
            {
                scrollSpeed = -1;
            }
            for (int i = 0, length = this.chapterList.Count; i < length; i++)
            {
                if(i == centerIndex)
                {
                    continue;
                }

                this.chapterList[i].BlockSet(this);
                int distance = Mathf.Abs(centerIndex - i);
                if (distance <= 3)
                {
                    this.chapterList[i].Transform(this.scale, 1 - distance / (float)3, scrollSpeed);
                }
                else
                {
                    this.chapterList[i].Transform(this.scale, 0, scrollSpeed);
                }
            }

            this.chapterList[centerIndex].BlockRemove(this);
            this.chapterList[centerIndex].Transform(1, 1, scrollSpeed);
        }

        /// <summary>
        /// Blocking before deactivating keeps the buttons blocked until the next Show; arrowHolder
        /// is shown while the list is hidden.
        /// </summary>
        public void Hide()
        {
            this.BlockAll(true);
            this.gameObject.SetActive(false);
            this.arrowHolder.SetActive(true);
        }

        /// <summary>
        /// Unlike Show and Hide, this changes only the active state and leaves blocks and the
        /// selection as they are.
        /// </summary>
        public void Visibility(bool value)
        {
            this.gameObject.SetActive(value);
        }
    }
}
