/*
 * Runs the settings screen: a static Open shows the single instance, loads options from
 * SilverSettings and splits them over two tabs, the first seven in tab 0 and the rest in tab 1. A
 * pool of seven ScreenSettingOptionLine rows is reused for whichever tab is shown, framed by a top
 * and a bottom arrow row in one focus list. Before the tab changes or the screen closes,
 * UpdateOptionList copies each row's selected index back into optionList. Closing saves those
 * indices and calls the callback given to Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SilverMenu.Settings
{
	/// <summary>
	/// 設定画面を操作するスクリプト
	/// ※このスクリプトはGeneralプレハブにも同梱されているので親クラスを呼び出す際は注意
	/// </summary>
	public class ScreenSettings : SilverMenu.Internal.ScreenButtonMenuList<ScreenSettingLine>
	{
        /// <summary>
        /// Wraps a row with a left and a right button in an inner horizontal menu. The inner menu
        /// takes input only while the row has focus, and it remembers which of the two buttons was
        /// focused last.
        /// </summary>
        [Serializable]
        private class ButtonLine
        {
            [SerializeField]     private MenuButtonSimple      btnLeft;
            [SerializeField]     private MenuButtonSimple      btnRight;
            [SerializeField] public  ScreenSettingLineButton   buttonLine;
            [SerializeField] public  ScreenSettingsButtonMenu  buttonMenu;
            
            /// <summary>
            /// 0 for the left button, 1 for the right; restored when the row regains focus.
            /// </summary>
            private int lastSelected = 0;
            
            public void Init()
            {
                buttonLine.onVisualFocus = (value => {

                    buttonMenu.BlockAll(!value);

                    if (value)
                    {
                        // Focus is restored only when neither button already holds it, so a button
                        // focused directly is not overridden.
                        if (!btnLeft.IsFocused() &&
                            !btnRight.IsFocused())
                        {
                            buttonMenu.SetFocusOn(lastSelected);
                        }
                    }
                    else
                    {
                        buttonMenu.Reset();
                    }
                });

                btnLeft.onButtonEvent.AddListener(OnButtonEvent);
                btnRight.onButtonEvent.AddListener(OnButtonEvent);
                
                // Executing the row itself does nothing.
                buttonLine.onExecuteEvent = (() => { });
                // Starts blocked until the row gains visual focus.
                buttonMenu.BlockAll(true);
                
                buttonMenu.SetButtonList(new List<MenuButtonSimple> { btnLeft, btnRight } );
            }
            
            private void OnButtonEvent(SilverMenu.Internal.ButtonEventType btnType, MenuButtonSimple btn)
            {
                if (btnType == SilverMenu.Internal.ButtonEventType.InFocus)
                {
                    lastSelected = (btn == btnLeft ? 0 : 1);
                    btn.SetVisualFocus(true);
                }
            }
        }
        
        // 1タブに表示できる行数
        private const int maxLineNumberPerTab = 7;
        /// <summary>
        /// Set in Awake and cleared in OnDestroy. Open goes through it, so it needs an instance
        /// that has run Awake.
        /// </summary>
        private static ScreenSettings Instance;
        
		[SerializeField] private ScreenSettingTitle title;
        
		//ボタン
		[SerializeField] private ScreenSettingOptionLine optionLine;
        
        //-------------------------------------
        // ARROW DIALS
        [SerializeField] private ButtonLine btnTop;
        [SerializeField] private ButtonLine btnBottom;
        
        [SerializeField] private MenuButtonSimple btnSettingsGeneral;
        [SerializeField] private MenuButtonSimple btnSettingsRemaster;
        
        [SerializeField] private RectTransform btnTopBlackLine;
        
        [SerializeField] private RectTransform nonSelected;
        
        [SerializeField] private RectTransform[] dialLeft;
        [SerializeField] private RectTransform[] dialRight;
        //-------------------------------------

        [SerializeField] private MenuButtonSimple btnBack;
        [SerializeField] private MenuButtonSimple btnDefault;

        //戻りコールバック
        private Action onBackCallback;

        //現在の選択項目
        private OptionLine[] optionList;

        //確保されている行変数
        private Common.MonoList<ScreenSettingOptionLine> lineList;

        /// <summary>
        /// 0 or 1. It also decides which slice of optionList UpdateOptionList reads back.
        /// </summary>
        private int tabIndex;

        /// <summary>
        /// Set only when Show starts its own music; OnButtonBack stops and clears it.
        /// </summary>
        private SEQPlayer seqPlayer;

        protected override void Awake()
        {
            base.Awake();

            Instance = this;

            //--------------------------------------
            // Prepare list
            lineList = new Common.MonoList<ScreenSettingOptionLine>(optionLine);
            // Rows are cloned from the optionLine template. The hook attached to each row passes
            // its id and current index to SilverSettings.ApplyOption.
            lineList.OnBuildElement(
                obj =>
                {
                    obj.onItemExecute = () =>
                    {
                        //ボタンが変更された瞬間にOptionを即時反映
                        SilverSettings.ApplyOption(obj.id, obj.GetCurrentOptionIndex());
                    };
                });

            btnTop.Init();
            btnBottom.Init();
            
            btnBack.onExecuteEvent = OnButtonBack;
            btnDefault.onExecuteEvent = OnButtonDefault;
            
            // UpdateOptionList must run before SetTab, while tabIndex still names the shown tab,
            // or the values picked there would be lost when the rows are reassigned.
            btnSettingsGeneral.onExecuteEvent = () =>
            {
                if (tabIndex != 0)
                {
                    UpdateOptionList();
                    SetTab(0, true);
                }
            };
            
            btnSettingsRemaster.onExecuteEvent = () =>
            {
                if (tabIndex != 1)
                {
                    UpdateOptionList();
                    SetTab(1, true);
                }
            };
            
            soundExecute = null;
        }

        /// <summary>
        /// Awake has already set Instance, so the screen can be deactivated here and still be
        /// opened later.
        /// </summary>
        private void Start()
        {
            //開始直後の画面
            cRectTransform.anchoredPosition = Vector2.zero;
            cRectTransform.sizeDelta = Vector2.zero;
            cRectTransform.SetParent(CanvasScript.Transform, false);

            //この画面が開始は消しておく
            gameObject.SetActive(false);
        }

        private void SetOptions(OptionLine[] options)
        {
            this.optionList = options;

            //------------------------------------------
            //LineListを作る.
            //OptionNumは可変（７以上にセットすると切り替えるタブが増える）
            lineList.Adjust(maxLineNumberPerTab);

            // Rows are stacked downward at their own height plus 20. With a 60 unit row they sit
            // at y 0, -80, -160 and so on.
            float dy = optionLine.cRectTransform.sizeDelta.y + 20;
            for (int i = 0, count = lineList.Count; i < count; i++)
            {
                lineList[i].AnchoredPosition = new Vector2(0, -dy * i);
            }


            // Shows the tab that was current, which is 0 on the first open.
            SetTab(tabIndex, true);
        }

        protected override void Update()
        {
            base.Update();

            // The back input closes the screen the same way the back button does.
            if(SilverInput.GetButtonDown(Internal.MenuButtonId.movemenuback.ToString()))
            {
                OnButtonBack();
            }
        }
        
        private void SetTab(int tabIndex, bool changeValueInstantly)
        {
            this.tabIndex = tabIndex;

            // Tab 0 covers options 0 to 6, and tab 1 covers index 7 to the end. Rows are indexed
            // from 0 within the tab, so each range has to fit the seven pooled rows and
            // optionList.
            int startIndex = 0;
            int endIndex   = maxLineNumberPerTab;
            
            // By default the black line sits under the general button and the non-selected marker
            // under the remaster button; case 1 swaps them.
            btnTopBlackLine.anchoredPosition = new Vector2(btnSettingsGeneral.cRectTransform.anchoredPosition.x, btnTopBlackLine.anchoredPosition.y);
            nonSelected.anchoredPosition = new Vector2(btnSettingsRemaster.cRectTransform.anchoredPosition.x, nonSelected.anchoredPosition.y);
            
            switch (tabIndex)
            {
                // タブ0
                case 0: 
                    title.SetText("AJUSTES GENERALES");
                    MoveBgDials(1);
                    break;
                
                // タブ1
                case 1: 
                    title.SetText("AJUSTES DEL REMASTER");
                    startIndex = maxLineNumberPerTab;
                    endIndex = optionList.Length;
                    // Btn change
                    btnTopBlackLine.anchoredPosition = new Vector2(btnSettingsRemaster.cRectTransform.anchoredPosition.x, btnTopBlackLine.anchoredPosition.y);
                    nonSelected.anchoredPosition = new Vector2(btnSettingsGeneral.cRectTransform.anchoredPosition.x, nonSelected.anchoredPosition.y);
                    MoveBgDials(-1);
                    break;
                
            }

            const float delayPerItem = 0.05f;


            //FocusIndexを取る。TopとBottomを切り替える所は「Focus値で特別扱い」
            var focusIndex = GetFocusIndex();
            // Focus is read before the list is rebuilt so that the same position can be restored.
            var prevFocusBtn = focusBtn;


            // The list is the top row, then this tab's rows, then the bottom row, so index 0 is
            // the top row and Count - 1 the bottom row.
            List<ScreenSettingLine> buttons = new List<ScreenSettingLine>();
            buttons.Add(btnTop.buttonLine);
            for (int i= startIndex, j=0; i < endIndex; i++, j++)
            {
                buttons.Add(lineList[j]);
            }
            buttons.Add(btnBottom.buttonLine);
            
            SetButtonList(buttons);

            if (focusIndex >= 0 &&
                focusIndex < buttons.Count)
            {
                // The bottom row's index changes with the row count, so it is tracked by
                // reference. Example: with four options in tab 1 the list has six entries and
                // bottom is 5. Switching to tab 0 makes nine entries, where index 5 would land on
                // a row, so focus goes to 8 instead.
                if (prevFocusBtn == btnBottom.buttonLine)
                {
                    SetFocusOn(buttons.Count - 1);
                }
                else
                {
                    SetFocusOn(focusIndex);
                }
            }
            
            for (int i= startIndex, j=0; i < endIndex; i++, j++)
            {
                // Each row flashes 0.05 s after the one above it, so row 3 starts after 0.15 s. A
                // row already showing the same id is updated in place.
                lineList[j].FlashOption(optionList[i], changeValueInstantly, delayPerItem * j);
                lineList[j].onExecuteEvent = () => { };
            }

            // 足りない部分は非表示にする
            for (int i = endIndex - startIndex; i < lineList.Count; i++)
            {
                // Rows past this tab's count hide with the same stagger, keyed by their own
                // position.
                lineList[i].Hide(delayPerItem * i);
            }
        }
        
        /// <summary>
        /// Copies the selected index of every row on the current tab into optionList, using the
        /// same index mapping as SetTab. Rows reporting -1 leave their option unchanged.
        /// </summary>
        private void UpdateOptionList()
        {
            int startIndex = 0;
            int endIndex   = maxLineNumberPerTab;

            if (tabIndex == 1)
            {
                startIndex = maxLineNumberPerTab;
                endIndex   = optionList.Length;
            }
            
            for (int i= startIndex, j=0; i < endIndex; i++, j++)
            {
                //現在の見かけ上のオプションインデックスを取得する
                int index = lineList[j].GetCurrentOptionIndex();

                if (index >= 0)
                {
                    //対応するOptionインデックスを記録する
                    optionList[i].curIndex = index;
                }
            }
        }
        
        /// <summary>
        /// Slides each dial vertically with DOTween: left dials go to 75 * pos and right dials to
        /// the opposite, with dial i taking i + 1 seconds. Example: pos 1 sends left dials to 75
        /// and right dials to -75, and the third dial arrives after 3 s.
        /// </summary>
        private void MoveBgDials(int pos)
        {
            for (int i = 0; i < dialLeft.Length; i++)
            {
                dialLeft[i].DOAnchorPosY(75 * pos, (i + 1));
            }
            for (int i = 0; i < dialRight.Length; i++)
            {
                dialRight[i].DOAnchorPosY(75 * (pos * -1), (i + 1));
            }
        }

        /// <summary>
        /// 設定画面を表示
        /// </summary>
        private void Show(System.Action onClose)
        {
            //設定画面を最初に表示
            //ユーティリティ画面などを挟んで入ってくる場合があるのでちゃんと通知する必要がある
            transform.SetAsLastSibling();

            //戻りコールバックを設定
            this.onBackCallback = onClose;

            //自分を表示する
            gameObject.SetActive(true);

            //OptionLine に表示する内容をセットする
            //DefaultoptionはアプリがPlayerPrefsからSilverSettings経由でOptionLine配列を作る
            SetOptions(SilverSettings.GetOptions());

            //表示開始後にオプションが変更するための行インデックスを0で設定しておく
            SetFocusOn(0);

            // Music is started here only when no BGMManager instance exists. The player loops and
            // is released in OnButtonBack.
            if (BGMManager.Instance == null)
            {
                seqPlayer = SEQPlayer.GetPlayer("Remix/D02_Kusabi");
                seqPlayer.SetPlayMode(SEQPlayer.XA_MODE.XA_REPEAT_MODE);
                seqPlayer.Open();
                seqPlayer.Play();
            }
        }

        /// <summary>
        /// Requires Instance. onClose runs when the screen is closed through back.
        /// </summary>
        public static void Open(System.Action onClose)
        {
            Instance.Show(onClose);
        }



        /// <summary>
        /// "戻る"ボタンを押下
        /// </summary>
        private void OnButtonBack()
        {
            // Captures the values on the tab now shown; the other tab was read back when it was
            // left.
            UpdateOptionList();

            //--------------------------------------------------
            //設定データ作成
            OptionInfo[] infoList = new OptionInfo[optionList.Length];
            // OptionInfo entries follow optionList order one to one.
            for (int i = 0, count = infoList.Length; i < count; i++)
            {
                infoList[i] = new OptionInfo(optionList[i].id, optionList[i].curIndex);
            }

            //設定データを保存
            SilverSettings.SetSettings(infoList);

            if (seqPlayer != null)
            {
                seqPlayer.Stop();
                seqPlayer.Close();
                seqPlayer = null;
            }

            //-----------------
            //戻りコールバック実行
            //OptionLineはApplyするので飛び級する必要がない
            onBackCallback();
            // Cleared after the call, so no reference to the caller is held once the screen is
            // closed.
            onBackCallback = null;

            //-----------------
            gameObject.SetActive(false);
        }
        
        /// <summary>
        /// "標準設定"ボタンを押下
        /// </summary>
        private void OnButtonDefault()
        {
            // Stored preferences are cleared before the defaults are loaded.
            SilverSettings.ClearPrefs();

            //標準設定を取得
            var optionList = SilverSettings.GetDefaultOptions();

            //標準設定を設定
            this.optionList = optionList;
            // false makes each row move its selector to the default index instead of placing it
            // directly. The rows are not read back first, so any unsaved choices are replaced.
            SetTab(tabIndex, false);
        }
        
        private void OnDestroy()
        {
            // Clears the static reference so that Instance does not point at a destroyed screen.
            Instance = null;
            onBackCallback = null;
        }
    }
}
