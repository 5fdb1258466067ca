/*
 * Implements a generic UI button base that turns pointer input and Execute calls into
 * ButtonEventType notifications carrying the derived button as T. Pointer events only count when
 * the pointer id's absolute value is 1. Press, focus and deactivated looks are drawn by optional
 * MenuButtonVisual slots, and pressing shrinks the RectTransform while a coroutine eases it back.
 * Two owner-keyed sets, blockSet and hideSet, gate nearly every path through IsBlocked; adding the
 * first owner clears focus or hides, and removing the last restores it. Execution is immediate or
 * deferred: Execute arms keyState, and Update fires OnExecute once keyExecuteDelay seconds of
 * unscaled time have passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using System.Collections;

namespace SilverMenu.Internal
{

    /// <summary>
    /// ボタンを現すコンポーネント。
    /// 使用する際は継承して親オブジェクトにボタン単位の子(MenuButton)を配置する。
    /// MenuButtonがSilverMenu.MenuButtonList配下にあるとき、
    /// MenuButtonについたフォーカスに応じて画面がスクロールする。
    ///
    /// ※フォーカス
    /// コンポーネントが有効である時にマウスが乗っている、もしくはコントローラーが乗っているか否か。
    /// gameobjectの切り替えによる他のコンポーネントの挙動を抑えるためにenable, disableは使用しない。
    /// </summary>
    public class MenuButton<T> : MonoRectCached, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
            where T : MenuButton<T>
    {

        #region [public class]

        /// <summary>
        /// Listeners receive the event kind plus the sender typed as the derived button, so
        /// subscribers need no cast.
        /// </summary>
        public class ButtonEvent : UnityEvent<ButtonEventType, T> { }

        #endregion

        #region [protected enum]

        /// <summary>
        /// Tracks whether an execute request is pending; Update only does work while it is Execute.
        /// </summary>
        protected enum KeyState
        {
            Normal,
            Execute,
            /// <summary>The name scroll buttons use for Normal.</summary>
            Off = Normal,
        }


        #endregion

        #region [public property]

        /// <summary>
        /// Records the last value passed to SetState; Reset sets it to Active.
        /// </summary>
        public ButtonState buttonState { get; private set; }

        #endregion

        #region [public field]

        /// <summary>
        /// Every InFocus, OutFocus, Down, Up and Execute notification is raised through this event
        /// via InvokeEvent.
        /// </summary>
        public ButtonEvent onButtonEvent = new ButtonEvent();

        #endregion

        #region [protected field]

        /// <summary>
        /// Owners currently blocking input; any entry makes IsBlocked true, and adding the same
        /// owner twice is absorbed, so one Remove clears it.
        /// </summary>
        protected HashSet<object> blockSet = new HashSet<object>();
        /// <summary>
        /// Owners currently hiding the button; like blockSet it also blocks input, and Show does
        /// nothing until it is empty.
        /// </summary>
        protected HashSet<object> hideSet = new HashSet<object>();

        #endregion

        #region [protected field]

        /// <summary>
        /// Graphic used for raycast hits; it is counter-scaled while pressed, and
        /// ReactivateCollider toggles its raycastTarget.
        /// </summary>
        [SerializeField] protected Graphic rayCollider;
        /// <summary>
        /// When normal is unset, Hide and Show fall back to deactivating and reactivating the whole
        /// GameObject.
        /// </summary>
        [SerializeField] protected MenuButtonVisual normal;
        [SerializeField] protected MenuButtonVisual onPress;
        [SerializeField] protected MenuButtonVisual onFocus;
        [SerializeField] protected MenuButtonVisual onDeactivate;
        /// <summary>
        /// When true, Execute only arms keyState, and Update fires the execution after
        /// keyExecuteDelay seconds.
        /// </summary>
        [SerializeField] private bool keyDelay;
        /// <summary>
        /// Only when set does Focus change the onFocus visual; otherwise it just raises InFocus and
        /// OutFocus.
        /// </summary>
        [SerializeField] private bool autoFocus;
        [SerializeField] private bool scaleOnPress = true;

        protected KeyState keyState;
        /// <summary>
        /// Scale applied while pressed; the raycast graphic gets 1 / 0.925 ≈ 1.081, so its net
        /// scale stays 1.
        /// </summary>
        protected float pressScale = 0.925f;
        /// <summary>
        /// Unscaled seconds since a delayed Execute; it pauses while the button is blocked.
        /// </summary>
        private float keyExecuteTimer;

        #endregion

        #region [private field]

        /// <summary>
        /// At 60 fps, about 12 frames of roughly 0.0167 s pass before a delayed execute fires.
        /// </summary>
        private float keyExecuteDelay = 0.2f;

        #endregion

        #region [protected field]

        /// <summary>
        /// Starts true so that the SetVisualFocus(false) in Reset counts as a change and actually
        /// hides the onFocus visual; starting false would make that call do nothing.
        /// </summary>
        protected bool focus = true;
        /// <summary>
        /// Lets subclasses stop a pointer click from executing while keeping press and focus
        /// handling.
        /// </summary>
        protected bool executeOnClick = true;

        #endregion

        #region [private field]

        /// <summary>
        /// True between a press and its release; the Up event and the scale-back animation only run
        /// on a change from true to false.
        /// </summary>
        private bool down = false;
        /// <summary>
        /// Whether the pointer is over the button, kept regardless of blocking so BlockRemove can
        /// restore focus.
        /// </summary>
        private bool pointer;
        private Coroutine coroutKeyPress;
        /// <summary>
        /// Non-null while a one-frame collider reactivation is pending; Show checks it because
        /// deactivating the GameObject stops the coroutine before it restores raycastTarget.
        /// </summary>
        private Coroutine coroutReactivateCollider;

        #endregion

        #region [IPointerClickHandler]

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Only pointer ids whose absolute value is 1 count, which includes Unity's left-mouse
            // id -1; other ids are ignored.
            if (Mathf.Abs(eventData.pointerId) == 1)
            {
                if (!IsBlocked() && executeOnClick)
                {
                    // A click bypasses keyDelay: keyState is armed only so that ExecuteImmediate's
                    // check passes, and then it runs at once.
                    keyState = KeyState.Execute;
                    ExecuteImmediate();
                }
            }
        }

        #endregion

        #region [IPointerDownHandler]

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (Mathf.Abs(eventData.pointerId) == 1)
            {
                if (!IsBlocked())
                {
                    SetDown(true);
                }
                
                // The subclass hook runs even when the button is blocked, unlike the press itself.
                OnMouseDown();
            }
        }

        #endregion

        #region [IPointerUpHandler]

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            if (Mathf.Abs(eventData.pointerId) == 1)
            {
                if (!IsBlocked())
                {
                    SetDown(false);
                    // Releasing drops focus as well as the press, which raises OutFocus.
                    Focus(false);
                }
                
                OnMouseUp();
            }
        }

        #endregion

        #region [IPointerEnterHandler]

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            // Set before any filtering so BlockRemove knows the pointer is still over the button.
            pointer = true;

            if (Mathf.Abs(eventData.pointerId) == 1)
            {
                if (!IsBlocked())
                {
                    Focus(true);
                }
            }
        }

        #endregion

        #region [IPointerExitHandler]

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            pointer = false;

            if (Mathf.Abs(eventData.pointerId) == 1)
            {
                // Focus checks blocking itself, and OnMouseUp is raised on exit too, so subclasses
                // also see an up when the pointer leaves.
                Focus(false);
                OnMouseUp();
            }
        }

        #endregion

        #region [MonoCached]

        protected override void Awake()
        {
            base.Awake();
            // Reset brings every visual and state flag to the idle, active starting point before
            // the first frame.
            Reset();
        }

        protected virtual void Start()
        {

        }

        #endregion

        #region [public]

        /// <summary>
        /// 初期化
        /// </summary>
        public virtual void Reset()
        {
            // Visibility only sets each visual's state; SetState(Active) then enables the
            // component and calls Show, which displays normal if no hide owner exists.
            if (onFocus)
            {
                onFocus.Visibility(MenuButtonVisual.Type.Focus, false);
            }

            if (onPress)
            {
                onPress.Visibility(MenuButtonVisual.Type.Press, false);
            }

            if (onDeactivate)
            {
                onDeactivate.Visibility(MenuButtonVisual.Type.Deactiveted, false);
            }

            if (normal)
            {
                normal.Visibility(MenuButtonVisual.Type.Normal, true);
            }
            
            SetState(ButtonState.Active);
            // On the Awake call down is still false, so no Up fires here; SetVisualFocus(false)
            // hides onFocus because focus starts true.
            SetDown(false);
            SetVisualFocus(false);
            transform.localScale = Vector3.one;
            pointer = false;

        }

        /// <summary>
        /// 決定
        /// </summary>
        public void Execute()
        {
            if (!IsBlocked())
            {
                // SetDown runs before keyState becomes Execute, so it still takes the Normal
                // branch that shrinks the button and raises Down.
                SetDown(true);
                keyState = KeyState.Execute;
                if (keyDelay)
                {
                    // On the delayed path, Update accumulates unscaled time and calls
                    // ExecuteImmediate once keyExecuteDelay is reached.
                    keyExecuteTimer= 0;
                }
                else
                {
                    ExecuteImmediate();
                }
            }
        }
        protected void ExecuteImmediate()
        {
            // Resetting keyState before OnExecute keeps a pending request from firing again on the
            // next Update.
            if (keyState == KeyState.Execute && !IsBlocked())
            {
                keyState = KeyState.Normal;
                OnExecute();
            }
        }
        protected virtual void OnExecute()
        {
            // Releasing first raises Up if the button was down, and then Execute and a further Up
            // are raised, in that order.
            SetDown(false);
            InvokeEvent(ButtonEventType.Execute);
            InvokeEvent(ButtonEventType.Up);
        }

        /// <summary>
        /// ブロックを足す。
        /// </summary>
        public virtual void BlockSet(object block)
        {
            // Focus is cleared before the owner is added, while the button is still unblocked, so
            // the nested SetDown(false) can also release the press visual.
            if (blockSet.Count == 0)
            {
                SetVisualFocus(false);
            }
            blockSet.Add(block);

        }
        /// <summary>
        /// ブロックを除外する。
        /// </summary>
        public virtual void BlockRemove(object block)
        {
            blockSet.Remove(block);
            
            // When the last owner leaves and the pointer is still over the button, focus is
            // restored; removing an owner that was never added still reaches this check.
            if (blockSet.Count == 0 && pointer)
            {
                Focus(true);
            }
        }
        /// <summary>
        /// Visibilityを変更せずに非表示にする
        /// </summary>
        public virtual void HideSet(object block)
        {
            // RemoveFocus runs before the add for the same reason as in BlockSet: once hideSet is
            // non-empty, Focus and SetDown are skipped.
            if (hideSet.Count == 0)
            {
                RemoveFocus();
                Hide();
            }
            hideSet.Add(block);
        }
        public void HideRemove(object block)
        {
            hideSet.Remove(block);
            // Show runs only once the last owner is removed; a Remove on an already empty set also
            // calls it.
            if (hideSet.Count == 0)
            {
                Show();
            }
        }
        /// <summary>
        /// Activate, Inactivateの切り替え
        /// 
        /// Note: gameobjectの切り替えによる挙動の相違を防ぐ為
        /// Componentの切り替えで実装すること。
        /// </summary>
        public virtual void SetState(ButtonState value)
        {
            switch (value)
            {
                case ButtonState.Inactive:
                    // Disabling the component stops Update, so a pending delayed execute is held
                    // until the Active branch or Show re-enables it.
                    enabled = false;
                    RemoveFocus();
                    if (onDeactivate)
                    {
                        onDeactivate.Show(MenuButtonVisual.Type.Deactiveted);
                    }

                    // Inactive shows the deactivated visual and hides the button; any other
                    // ButtonState value only updates buttonState.
                    Hide();
                    break;
                case ButtonState.Active:
                    enabled = true;
                    if (onDeactivate)
                    {
                        onDeactivate.Hide(MenuButtonVisual.Type.Deactiveted);
                    }
                
                    // Show still honours hideSet, so an Active button stays hidden while any hide
                    // owner remains.
                    Show();
                    break;
            }
            buttonState = value;
        }
        public virtual ButtonState GetState()
        {
            return buttonState;
        }
        /// <summary>
        /// フォーカスを取り除く
        /// </summary>
        private void RemoveFocus()
        {
            // Visual focus is cleared in every case, while Focus(false) raises OutFocus only if
            // the button is unblocked.
            SetVisualFocus(false);
            Focus(false);
        }

        /// <summary>
        /// フォーカスのOn, Offを切り替える
        /// </summary>
        public void Focus(bool value)
        {
            // Blocked buttons raise no focus events; every unblocked call raises InFocus or
            // OutFocus, even if the focus state does not change.
            if (!IsBlocked())
            {
                if (value)
                {
                    if (autoFocus)
                    {
                        SetVisualFocus(true);
                    }
                    InvokeEvent(ButtonEventType.InFocus);
                }
                else
                {
                    if (autoFocus)
                    {
                        SetVisualFocus(false);
                    }
                    InvokeEvent(ButtonEventType.OutFocus);
                }
            }
        }
        /// <summary>
        /// 見た目のフォーカスのON/OFF
        /// </summary>
        public virtual void SetVisualFocus(bool value)
        {
            // Only a change does anything; losing visual focus also releases the press.
            if (focus != value)
            {
                focus = value;

                if (onFocus)
                {
                    if (value)
                    {
                        onFocus.Show(MenuButtonVisual.Type.Focus);
                    }
                    else
                    {
                        onFocus.Hide(MenuButtonVisual.Type.Focus);
                    }
                }

                if (!focus)
                {
                    SetDown(false);
                }
            }
        }

        protected virtual void Update()
        {
            switch (keyState)
            {
                case KeyState.Normal:
                    break;
                case KeyState.Execute:
                    // While blocked, the timer pauses instead of resetting, so the remaining delay
                    // resumes after unblocking.
                    if (!IsBlocked())
                    {
                        keyExecuteTimer += Time.unscaledDeltaTime;
                        if (keyExecuteTimer >= keyExecuteDelay)
                        {
                            ExecuteImmediate();
                        }
                    }
                    break;
            }
        }

        protected virtual void OnMouseDown()
        {
        }
        protected virtual void OnMouseUp()
        {

        }


        public virtual bool IsBlocked()
        {
            // Hidden buttons count as blocked, so a hidden button ignores input and focus.
            return blockSet.Count > 0 || hideSet.Count > 0;
        }
        protected virtual void SetDown(bool value)
        {
            // Blocked calls leave the press visual, scale and down flag untouched.
            if (IsBlocked())
            {
                return;
            }
            
            if (onPress != null)
            {
                if (value)
                {
                    onPress.Show(MenuButtonVisual.Type.Press);
                }
                else
                {
                    onPress.Hide(MenuButtonVisual.Type.Press);
                }
            }
            switch (keyState)
            {
                // A fresh press while no execute is pending stops any scale-back animation,
                // shrinks the button to pressScale and raises Down; while a delayed execute is
                // armed, only the press visual changes.
                case KeyState.Normal:
                    if (value)
                    {
                        if (coroutKeyPress != null)
                        {
                            StopCoroutine(coroutKeyPress);
                        }
                        if (scaleOnPress)
                        {
                            cRectTransform.localScale = new Vector3(pressScale, pressScale, 1);
                            if (rayCollider)
                            {
                                // The counter-scale keeps the raycast area at its unpressed size:
                                // 0.925 × (1 / 0.925) = 1.
                                var s = 1 / pressScale;
                                rayCollider.rectTransform.localScale = new Vector3(s, s, 1);
                            }
                        }
                        InvokeEvent(ButtonEventType.Down);
                    }
                    break;
                case KeyState.Execute:

                    break;
            }
            // The release is handled only if the button was down, so repeated SetDown(false) calls
            // raise Up once.
            if (!value && down)
            {
                if (coroutKeyPress != null)
                {
                    StopCoroutine(coroutKeyPress);
                }
                // Unity cannot start a coroutine on an inactive GameObject, so the animation is
                // skipped there.
                if (scaleOnPress && gameObject.activeInHierarchy)
                {
                    coroutKeyPress = StartCoroutine(AnimScaleToNormal(cRectTransform));
                }
                InvokeEvent(ButtonEventType.Up);
            }

            down = value;

            // Pressing an unfocused button focuses it.
            if (value && !focus)
            {
                Focus(true);
            }
        }

        /// <summary>
        /// Eases the scale from its current x value back to 1 over about 0.1 s of unscaled time and
        /// counter-scales rayCollider at each step; starting from 0.925, the scale is 0.9625 at
        /// animValue 0.5.
        /// </summary>
        protected IEnumerator AnimScaleToNormal(RectTransform root)
        {
            float animValue = 0;
            var scaleX = root.localScale.x;
            float s;
            while (animValue <= 1)
            {
                s = Mathf.Lerp(scaleX, 1, animValue);
                root.localScale = new Vector3(s, s, 1);
                if (rayCollider)
                {
                    s = 1 / s;
                    rayCollider.rectTransform.localScale = new Vector3(s, s, 1);
                }
                yield return null;
                animValue += Time.unscaledDeltaTime * 10;
            }
            // Pins the root at exactly 1, since animValue rarely lands exactly on 1.
            root.localScale = new Vector3(1, 1, 1);
            coroutKeyPress = null;
        }
        protected void InvokeEvent(ButtonEventType eventType)
        {
            // Relies on T being the concrete subclass; if a subclass names some other T, the as
            // cast yields null as the sender.
            onButtonEvent.Invoke(eventType, this as T);
        }

        public void InitVisibility(bool value)
        {
            // Only sets the normal visual's visibility and leaves button state alone.
            if (normal)
            {
                normal.Visibility(MenuButtonVisual.Type.Normal, value);
            }
        }

        public bool IsFocused()
        {
            return focus;
        }
        /// <summary>
        /// 表示状態を変更する
        /// 
        /// Note: gameobjectの切り替えによる挙動の相違を防ぐ為
        /// Componentの切り替えで実装すること。
        /// visibilityを適用している場合は当然Update回ります。
        /// </summary>
        public virtual void Show()
        {
            /// Note:
            /// Hide状態の解除を行うだけ
            /// 
            /// 本来は専用のメソッドでセットすべきだが、時間の都合で・・・
            /// 注意深く使用すること
            if (hideSet.Count == 0)
            {
                // With a normal visual, showing goes through it and re-enables the component,
                // unless SetState made the button Inactive.
                if (normal)
                {
                    normal.Show(MenuButtonVisual.Type.Normal);
                    
                    // hide状態で参照していた、
                    // targetに干渉する類のコンポーネントをshowで有効になるようにしている。
                    if (buttonState != ButtonState.Inactive)
                    {
                        enabled = true;
                    }
                }
                else
                {
                    // Without normal, the GameObject itself was deactivated, which stopped any
                    // ReactivateCollider coroutine, so its pending raycast restore is applied
                    // here.
                    gameObject.SetActive(true);
                    if (coroutReactivateCollider != null)
                    {
                        rayCollider.raycastTarget = true;
                    }
                }
            }
        }
        /// <summary>
        /// 見えなくする
        /// </summary>
        public virtual void Hide()
        {
            // Clearing pointer keeps a later BlockRemove from refocusing a hidden button.
            pointer = false;
            if (normal)
            {
                normal.Hide(MenuButtonVisual.Type.Normal);
                enabled = false;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        public void ReactivateCollider()
        {
            if (rayCollider)
            {
                if (coroutReactivateCollider != null)
                {
                    StopCoroutine(coroutReactivateCollider);
                }
                // Raycasts are off for one frame; calling this again restarts the wait.
                rayCollider.raycastTarget = false;
                coroutReactivateCollider = StartCoroutine(WaitNextFrame());
            }
        }
        private IEnumerator WaitNextFrame()
        {
            // Yielding null resumes on the next frame.
            yield return null;
            rayCollider.raycastTarget = true;
            coroutReactivateCollider = null;
        }

        #endregion
    }
}
