/*
 * Shows one settings row and swaps its content behind a curtain flash. ScreenSettings calls
 * FlashOption to show an OptionLine after a delay, and Hide to remove the row. Both run the Flash
 * coroutine, which waits, makes the curtain opaque, swaps content under it, then fades the curtain
 * out. coroutShow, coroutHide and onHideFinish form a small state machine: a show requested during
 * a hide waits in onHideFinish until the hide ends, and a show requested during a show is dropped.
 * ApplyOption picks the icon slot and the selector for the row id, and the selector later reports
 * the chosen index through GetCurrentOptionIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Settings
{
    public class ScreenSettingOptionLine : ScreenSettingLine
    {
        /// <summary>
        /// Covers the row during Flash: its alpha is set to 1 while content changes, then fades to
        /// 0.
        /// </summary>
        [SerializeField] private Image curtain;
        /// <summary>
        /// Holds the row's visible content. It is switched off on enable and during Hide, so
        /// FlashOption treats an inactive root as needing a full flash.
        /// </summary>
        [SerializeField] private GameObject root;

        /// <summary>
        /// Only one of the two selectors is active at a time: ApplyOption picks the bar for ids
        /// "m", "s" and "3d", and the buttons for every other id.
        /// </summary>
        [SerializeField] private ScreenSettingsSelectorButtons selectorButtons;
        [SerializeField] private ScreenSettingsSelectorBar selectorBar;

        /// <summary>
        /// Pairs an icon image with its focus graphic. A row uses either the left or the right
        /// pair, and that pair's focus graphic becomes onFocus.
        /// </summary>
        [Serializable] private class IconFocus 
        {
            [SerializeField] public Image           icon;
            [SerializeField] public MenuButtonVisualGraphics focus;
        }
        [SerializeField, Header("<Icon>")] private IconFocus leftIconFocus;
        [SerializeField] private IconFocus rightIconFocus;

        /// <summary>
        /// Matched to row ids by ApplyOption's first switch.
        /// </summary>
        [SerializeField]   private Sprite iconLanguage;
        [SerializeField]   private Sprite iconFullscreen;
        [SerializeField]   private Sprite iconResolution;
        [SerializeField]   private Sprite iconThreeQuality;
        [SerializeField]   private Sprite iconMoveSpeed;
        [SerializeField]   private Sprite iconControls;
        [SerializeField]   private Sprite iconSound;
        [SerializeField]   private Sprite iconMusic;
        [SerializeField]   private Sprite iconTextSpeed;
        [SerializeField]   private Sprite iconMusicType;
        [SerializeField]   private Sprite iconCg;
        [SerializeField]   private Sprite iconOp;
        [SerializeField]   private Sprite iconUI;

        [SerializeField, Header("<Label Value>")] private Text label;
        [SerializeField] private Text value;

        //----------------------------------------------------------------------------
        // Lineの親から参照されるフィールド
        //----------------------------------------------------------------------------
        public Action onItemExecute;

        /// <summary>
        /// Id of the OptionLine last applied. Incoming ids are compared with it, so a row already
        /// showing the same option is updated without a flash.
        /// </summary>
        public string id { get; private set; }
        /// <summary>
        /// Null until the first ApplyOption. While null, SetVisualFocus does nothing past the base
        /// call and GetCurrentOptionIndex returns -1.
        /// </summary>
        private IScreenSettingsSelector activeSelector;


        /// <summary>
        /// Set by FlashOption. It activates root and applies the option, either under the opaque
        /// curtain or straight away.
        /// </summary>
        private Action onShowFlash;
        /// <summary>
        /// A show deferred until the running hide ends. FlashOption and Hide both clear it first,
        /// so only the latest request runs.
        /// </summary>
        private Action onHideFinish;

        /// <summary>
        /// Each is non-null while its flash runs. FlashOption and Hide read them to decide whether
        /// to start, defer or drop a request.
        /// </summary>
        private Coroutine coroutHide;
        private Coroutine coroutShow;

        protected override void Awake()
        {
            base.Awake();

            root.SetActive(false);
        }
        /// <summary>
        /// オブジェクト初期化
        /// </summary>
        private void OnEnable()
        {
            //ベースのOnEnableを動かすとRebuildキャンセルが行われ、GridRayがこのスクリプトのAwake前にOnEnableされエラー発生

            coroutHide = null;
            // Deactivating the object in Hide stops its coroutines, so the handles are cleared
            // here. Root and curtain start hidden, so the next FlashOption takes the flash path.
            coroutShow = null;
            root.SetActive(false);
            curtain.gameObject.SetActive(false);
        }



        /// <summary>
        /// １行を点滅表示する
        /// </summary>
        public void FlashOption(OptionLine optionLine, bool setValueInstantly, float delay)
        {
            // Drops any show deferred by an earlier call; it is set again below only if a hide is
            // running.
            onHideFinish = null;

            // delay後に表示するコールバック
            onShowFlash = () =>
            {
                root.gameObject.SetActive(true);
                ApplyOption(optionLine, setValueInstantly);
            };

            // Showコルーチンを呼ぶ
            Action callFlash = () =>
            {
                // Reactivating runs OnEnable when the object was off, and OnEnable hides root, so
                // a show deferred until after Hide always flashes.
                gameObject.SetActive(true);
                if (optionLine.id != this.id || !root.activeSelf)
                {
                    // Content is applied inside the flash, after delay seconds and while the
                    // curtain is opaque. The end action is empty, so coroutShow is already cleared
                    // in onFlash, before the curtain fade finishes.
                    coroutShow = StartCoroutine(Flash(
                        delay,
                        () => { onShowFlash(); coroutShow = null; },
                        () => { }
                    ));
                }
                else
                {
                    // 前回表示していたIDと同じなら点滅させず即時表示
                    onShowFlash();
                    coroutShow = null;
                }
            };

            if (coroutHide != null)
            {
                // 現在Hide中なら、ShowはHideコルーチン終了時に呼ぶ
                onHideFinish = callFlash;
            }
            else if (coroutShow != null)
            {
                // 現在Show中なら、Showコルーチン終了まで無視
            }
            else
            {
                // 動いていないなら今すぐShowを呼ぶ
                if (this.id != optionLine.id || !root.activeSelf)
                {
                    // Both handles are null here, so this stops any other coroutine on the row
                    // before the new flash starts.
                    StopAllCoroutines();
                    callFlash();
                }
                else
                {
                    // 前回表示していたIDと同じなら点滅させず即時表示
                    ApplyOption(optionLine, setValueInstantly);
                }
            }
        }

        /// <summary>
        /// UIを現在のOptionLineの状態に合わせる
        /// </summary>
        ///
        private void ApplyOption(OptionLine optionLine, bool setValueInstantly)
        {
            // The id is stored first because the switches below read the field. Example: id "s"
            // gets iconSound in the left slot and the selector bar, while "mov" gets iconMoveSpeed
            // in the right slot and the buttons.
            this.id = optionLine.id;

            //------------------------------
            //アイコンを設定
            Sprite icon = null; ;
            switch (id)
            {
                case "ctrl":    icon = iconControls;            break;
                case "f":       icon = iconFullscreen;          break;
                case "l":       icon = iconLanguage;            break;
                case "mov":     icon = iconMoveSpeed;           break;
                case "m":       icon = iconMusic;               break;
                case "r":       icon = iconResolution;          break;
                case "s":       icon = iconSound;               break;
                case "3d":      icon = iconThreeQuality;        break;
                case "txt":     icon = iconTextSpeed;           break;
                case "mt":      icon = iconMusicType;           break;
                case "cg":      icon = iconCg;                  break;
                case "op":      icon = iconOp;                  break;
                case "ui":      icon = iconUI;                  break;
                default:
                    break;
            }

            // Ids outside both lists leave the icon slots and onFocus as they were.
            switch (id)
            {
                case "ctrl":
                case "f":
                case "l":
                case "m":
                case "r":
                case "s":
                case "3d":
                    rightIconFocus.icon.gameObject.SetActive(false);
                    rightIconFocus.focus.gameObject.SetActive(false);
                    leftIconFocus.icon.gameObject.SetActive(true);
                    leftIconFocus.icon.sprite = icon;
                    onFocus = leftIconFocus.focus;
                    break;

                case "mov":
                case "txt":
                case "mt":
                case "cg":
                case "op":
                case "ui":
                    leftIconFocus.icon.gameObject.SetActive(false);
                    leftIconFocus.focus.gameObject.SetActive(false);
                    rightIconFocus.icon.gameObject.SetActive(true);
                    rightIconFocus.icon.sprite = icon;
                    onFocus = rightIconFocus.focus;
                    break;
            }

            //------------------------------
            //選択バーを選ぶ
            switch (id)
            {
                case "m":
                case "s": // Volume bar.
                case "3d":
                    selectorButtons.gameObject.SetActive(false);
                    selectorBar.gameObject.SetActive(true);
                    activeSelector = selectorBar;
                    break;

                default:
                    selectorBar.gameObject.SetActive(false);
                    selectorButtons.gameObject.SetActive(true);
                    activeSelector = selectorButtons;
                    break;

            }

            // The callback keeps the value text in step with the selector as its index changes.
            // curIndex must be a valid index into options, or the value text line below throws.
            activeSelector.Set(optionLine.id, optionLine.options, index => {
                this.value.text = optionLine.options[index].title;
            });

            this.value.text = optionLine.options[optionLine.curIndex].title;
            this.label.text = optionLine.label;

            // SetDefaultItem places the selector directly; MoveToIndex is used when ScreenSettings
            // passes false, as the defaults button does.
            if (setValueInstantly)
            {
                activeSelector.SetDefaultItem(optionLine.curIndex);
            }
            else
            {
                activeSelector.MoveToIndex(optionLine.curIndex);
            }

            Reset();
        }

        /// <summary>
        /// このラインが選択されている
        /// </summary>
        public override void SetVisualFocus(bool value)
        {
            //for left bar option
            base.SetVisualFocus(value);

            // Focus can change before any option is applied; with no selector there is nothing to
            // block or reveal.
            if (activeSelector == null)
            {
                return;
            }
            
            // A focused row lifts its own input block and shows the control buttons. Losing focus
            // sets a block keyed by this row and hides the buttons.
            if (value)
            {
                activeSelector.BlockInputRemove(this);
            }
            else
            {
                activeSelector.BlockInputSet(this);
            }

            activeSelector.HideControlButtons(!value);
        }


        /// <summary>
        /// OptionLine内にあるスライダーの値が永続化に必要
        /// </summary>
        public int GetCurrentOptionIndex()
        {
            // -1 marks a row that never received an option, and UpdateOptionList ignores negative
            // indices.
            if (activeSelector == null)
            {
                return -1;
            }

            return activeSelector.GetCurrentItemIndex();
        }

        /// <summary>
        /// このOptionLineを非表示にする
        /// </summary>
        public void Hide(float delay)
        {
            // A pending or running show is cancelled, so a hide overrides an earlier FlashOption.
            if (coroutShow != null)
            {
                StopCoroutine(coroutShow);
                coroutShow = null;
            }

            onHideFinish = null;

            // A hide already under way is not restarted, and an inactive row gets no hide.
            if (coroutHide == null &&
                gameObject.activeSelf)
            {
                // Root is switched off under the opaque curtain. After the fade, the whole object
                // is deactivated, and a show queued by FlashOption in the meantime then runs.
                coroutHide = StartCoroutine(Flash(
                    delay,
                    () => root.gameObject.SetActive(false),
                    () => {
                        this.gameObject.SetActive(false);
                        coroutHide = null;

                        // Show用コルーチンが待機していたら実行
                        if (onHideFinish != null)
                        {
                            onHideFinish();
                        }
                    }
                ));
            }
        }

        /// <summary>
        /// Waits delay seconds, with each frame's share capped at 0.0666 s so one long frame cannot
        /// cut the wait short. Example: delay 0.1 at 50 fps adds 0.02 per frame and yields about
        /// six times. The curtain is then made opaque, onFlash swaps content under it, and alpha
        /// drops by 2 per second, so the fade lasts about half a second before onEnd.
        /// </summary>
        private IEnumerator Flash(float delay, Action onFlash, Action onEnd)
        {
            for (float timer=0; timer<=delay; timer+= Mathf.Min(Time.deltaTime, 0.0666f))
            {
                yield return null;
            }

            const float speed = 2f;
            curtain.gameObject.SetActive(true);
            Color c = curtain.color;
            float defaultAlpha = c.a;
            c.a = 1;
            c.a = 1;
            curtain.color = c;

            onFlash();

            // The loop runs until alpha goes below zero; the lines after it pin alpha to 0 and
            // hide the curtain before onEnd.
            while (c.a >= 0)
            {
                curtain.color = c;
                yield return null;
                c.a -= Time.deltaTime * speed;
            }
            c.a = 0;
            curtain.color = c;
            curtain.gameObject.SetActive(false);
            onEnd();
        }


    }
}
