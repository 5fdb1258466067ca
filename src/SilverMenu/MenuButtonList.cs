/*
 * Drives a horizontally scrolling row of T buttons held in itemContainer, with left and right key
 * buttons stepping currentItem one slot at a time. Scrolling sets the container's
 * anchoredPosition.x to the negative of the current item's x, so that item lands at the
 * container's origin. MoveContainer eases the container there over about a third of a second.
 * Items come from itemList, which is built from the item template, and AdjustItemCount resizes the
 * list while keeping currentItem in range. Update sends SubmitKeyOnly input to the current item,
 * and block owners are passed to both keys and to every item in the list at that moment.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SilverMenu.Internal;
using Common;

namespace SilverMenu
{
    public abstract class MenuButtonList<T> : MonoCached where T : MenuButton<T>
    {
        [SerializeField] RectTransform itemContainer;
        [SerializeField] T item;
        [SerializeField] MenuButtonKey left;
        [SerializeField] MenuButtonKey right;

        /// <summary>
        /// カーソルが乗っているitem
        /// </summary>
        protected T currentItem;

        protected MonoList<T> itemList = new MonoList<T>();

        protected MenuButtonList() {}

        protected override void Awake()
        {
            base.Awake();
            itemList.SetReferance(item);
            // Both keys feed the same handler, which tells them apart by reference.
            left.onButtonEvent.AddListener(OnButtonEvent);
            right.onButtonEvent.AddListener(OnButtonEvent);
        }

        #region [event]

        protected void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn)
        {
            switch (eventType)
            {
                // Only Execute moves the selection; Down, Up and focus events from the keys are
                // ignored.
                case ButtonEventType.Execute:
                    if (itemList.Count > 0)
                    {
                        // Note: スクロールさせる処理
                        var index = itemList.GetElementIndex(currentItem);
                        
                        if (btn == left)
                        {
                            index--;
                        }
                        else if (btn == right)
                        {
                            index++;
                        }

                        // In range, the selection steps by one and the container eases to it.
                        if (index >= 0 && index < itemList.Count)
                        {
                            currentItem = itemList[index];
                        }
                        else
                        {
                            // Out of range, the selection clamps and the container snaps 20 units
                            // past the end before easing back, which gives a bounce; a last item
                            // at x = 600 snaps the container to -580 and then slides it to -600.
                            var bound = 20f;
                            if (index < 0)
                            {
                                // Only the left end needs reassigning; past the right end,
                                // currentItem is already the last item.
                                currentItem = itemList[0];
                                bound = -bound;
                            }
                            itemContainer.anchoredPosition = new Vector2(-currentItem.cRectTransform.anchoredPosition.x + bound, 0);
                        }
                        MoveTo(new Vector2(-currentItem.cRectTransform.anchoredPosition.x, 0));
                    }
                    break;
            }
        }
        void Update()
        {
            // Goes through MenuButton.Execute, so the item's blocking and keyDelay still apply.
            if (SilverInput.GetButtonDown("SubmitKeyOnly") && currentItem != null)
            {
                currentItem.Execute();
            }
        }

        #endregion

        private void MoveTo(Vector2 nextPos)
        {
            // Stopping every coroutine on this component cancels any running slide, so only one
            // animation writes to the container.
            StopAllCoroutines();
            StartCoroutine(MoveContainer(nextPos));
        }

        #region [public]

        public void SetDefaultItem(int index)
        {
            currentItem = itemList[index];
            // Snaps without animation, unlike MoveToIndex.
            itemContainer.anchoredPosition = new Vector2(-currentItem.cRectTransform.anchoredPosition.x, 0);
        }

        public void MoveToIndex(int index)
        {
            currentItem = itemList[index];
            MoveTo(new Vector2(-currentItem.cRectTransform.anchoredPosition.x, 0));
        }

        /// <summary>
        /// Listの要素数を指定した値に揃える。
        /// 
        /// Note: 現在のインスタンスをdestroyしてもｱｯﾌﾟﾃﾞｰﾄされちゃうので注意。
        /// </summary>
        protected void AdjustItemCount(int count)
        {
            itemList.Adjust(count);

            // Layout is rebuilt first so that adjusted items report current anchoredPosition
            // values before they are read.
            LayoutRebuilder.ForceRebuildLayoutImmediate(itemContainer);

            // With no selection yet, the first item is selected and snapped into place; with a
            // count of zero, nothing is selected or moved.
            if (currentItem == null && count > 0)
            {
                currentItem = itemList[0];
                itemContainer.anchoredPosition = new Vector2(-currentItem.cRectTransform.anchoredPosition.x, 0);
            }
            else if (count > 0)
            {
                var index = itemList.GetElementIndex(currentItem);

                // A selection past the new end moves to the last item, and one not found falls
                // back to the first; the container then eases there.
                if (index >= count)
                {
                    currentItem = itemList[itemList.Count - 1];
                }
                else if (index < 0)
                {
                    currentItem = itemList[0];
                }
                MoveTo(new Vector2(-currentItem.cRectTransform.anchoredPosition.x, 0));
            }
        }

        /// <summary>
        /// 初期化時の処理を引数にくれれば良いと思ったけど、左右のみでitemは表示されていないので、ブロックを拒絶するのは
        /// リスト作成後とかにしないといけない。
        /// </summary>
        public void BlockInputSet(object blocker)
        {
            left.BlockSet(blocker);
            right.BlockSet(blocker);

            // Only items in the list at this moment receive the owner.
            for (int i = 0, max = itemList.Count; i < max; i++)
            {
                var item = itemList[i];
                item.BlockSet(blocker);
            }
        }

        /// <summary>
        /// BlockInputSetに対応
        /// </summary>
        public void BlockInputRemove(object blocker)
        {
            left.BlockRemove(blocker);
            right.BlockRemove(blocker);

            // Pass the same owner that was set, since each button removes it from a hash set.
            for (int i = 0, max = itemList.Count; i < max; i++)
            {
                var item = itemList[i];
                item.BlockRemove(blocker);
            }
        }

        public void HideControlButtons(bool value)
        {
            if (value)
            {
                // Calls Hide and Show directly rather than through hideSet, so Show is still held
                // back by any hide owner of the key.
                left.Hide();
                right.Hide();
            }
            else
            {
                left.Show();
                right.Show();
            }
        }

        public int GetCurrentItemIndex()
        {
            return itemList.GetElementIndex(currentItem);
        }

        #endregion

        private IEnumerator MoveContainer(Vector2 nextPos)
        {
            var start = itemContainer.anchoredPosition;
            var animValue = 1f;
            while (animValue >= 0)
            {
                // Quartic ease-out t = 1 - a^4: at a = 0.5 the container is already 93.75% of the
                // way there, and a drops by 3 per unscaled second, about 0.33 s in total.
                itemContainer.anchoredPosition = Vector2.Lerp(start, nextPos, 1 - animValue * animValue * animValue * animValue);
                yield return null;
                animValue -= Time.unscaledDeltaTime * 3;
            }
            // Pins the exact target, since the loop ends without a reaching exactly 0.
            itemContainer.anchoredPosition = nextPos;
        }
    }
}
