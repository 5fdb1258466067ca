/*
 * Shows the active tools as a horizontal strip of buttons and keeps one of them as the current
 * tool. The strip slides so that the current tool's x position sits at the origin. Left and right
 * keys step the selection, and at either end the strip jumps 20 units past its place and eases
 * back. While shown, the panel listens for tool changes and rebuilds the strip. Hiding stops the
 * listening and keeps the selected tool's key, so the next rebuild selects that tool again.
 */
using Common;
using TELRIMEX;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Internal
{
    public class MenuImplement : MenuBox
    {
        protected override MenuButtonKey[] Buttons { get { return btnArray; } }
        protected override string label { get { return "Implementar"; } }

        [SerializeField]
        CommandPanel commandPanel = null;
        [SerializeField]
        RectTransform toolContainer = null;
        [SerializeField]
        MenuImplementTool tool = null;

        [SerializeField]
        MenuButtonKey left = null;
        [SerializeField]
        MenuButtonKey right = null;

        MenuButtonKey[] btnArray = null;

        MenuImplementTool currentTool = null;
        string currentToolLastSelectionKey = null;

        List<MenuTool.ToolInfo> toolInfoList = new List<MenuTool.ToolInfo>();
        MonoList<MenuImplementTool> toolList;

        protected override void Awake()
        {
            // Buttons returns this array, so it is filled before base.Awake runs.
            btnArray = new MenuButtonKey[] { left, right };
            base.Awake();
            toolList = new MonoList<MenuImplementTool>(tool);
            // Every button the list builds has its event routed to OnToolButtonEvent.
            toolList.OnBuildElement(_ => _.onButtonEvent.AddListener(OnToolButtonEvent));
        }

        protected void OnToolButtonEvent(ButtonEventType eventType, MenuImplementTool btn)
        {
            // A script runs only for a function id above zero, and it runs inside
            // Menu.OperateDisableB.
            if (eventType == ButtonEventType.Execute && btn.GetToolInfo().eventFunctionId > 0)
            { Menu.OperateDisableB(() => { ScriptManager.ExecFunc(btn.GetToolInfo().eventFunctionId); }); }
        }

        protected override void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn)
        {
            if (eventType == ButtonEventType.Execute && toolList.Count > 0)
            {
                int index = toolList.GetElementIndex(currentTool);
                if (btn == left) { --index; }
                else if (btn == right) { ++index; }
                // Stepping past an end keeps the end tool and gives a bump instead. With index -1,
                // delta becomes -20 and the strip is set 20 units right of its resting place (-x +
                // 20). With index equal to Count, the last tool stays and the strip starts 20
                // units left. MoveTo then eases it back.
                if (index >= 0 && index < toolList.Count) { currentTool = toolList[index]; }
                else
                {
                    Vector2 delta = new Vector2(20, 0);
                    if (index < 0)
                    { currentTool = toolList[0]; delta = -delta; }
                    toolContainer.anchoredPosition = new Vector2(-currentTool.cRectTransform.anchoredPosition.x - delta.x, 0);
                }
                MoveTo(new Vector2(-currentTool.cRectTransform.anchoredPosition.x, 0));
            }
        }

        void Update()
        {
            if (SilverInput.GetButtonDown("SubmitKeyOnly") && currentTool != null)
            {
                SoundPlayer.PlayOnceSE("SE_CONTSELECT");
                currentTool.Execute();
            }
        }

        void MoveTo(Vector2 nextPos)
        {
            // Stopping any earlier slide makes each new slide start from where the strip is now.
            StopAllCoroutines();
            StartCoroutine(MoveContainer(nextPos));
        }

        /// <summary>
        /// t falls from 1 by three times the frame time, taking about a third of a second. The
        /// eased factor 1 - t^4 starts at 0 and rises fast: at t = 0.5 it is already 0.9375.
        /// </summary>
        IEnumerator MoveContainer(Vector2 nextPos)
        {
            SoundPlayer.PlayOnceSE("SE_CONTSTOP2");
            Vector2 curPos = toolContainer.anchoredPosition;
            float t = 1;
            while (t >= 0)
            {
                toolContainer.anchoredPosition = Vector2.Lerp(curPos, nextPos, 1 - t * t * t * t);
                yield return null;
                t -= Time.deltaTime * 3;
            }
        }

        public override void Hide()
        {
            base.Hide();
            gameObject.SetActive(false);
            MenuTool.RemoveListener(OnMenuToolChanged);
            if (currentTool != null)
            {
                // The key is kept rather than the button, because the buttons are given fresh data
                // on each rebuild.
                currentToolLastSelectionKey = currentTool.GetToolInfo().key;
                currentTool = null;
            }
        }

        public override void ShowUp()
        {
            base.ShowUp();
            SwitchPanel();
        }

        void OnMenuToolChanged()
        { if (gameObject.activeSelf) UpdateItemContainer(false); }

        void UpdateItemContainer(bool instant)
        {
            // Refills the list from MenuTool's active tools and resizes the button list to match
            // before filling each button.
            toolInfoList.Clear();
            MenuTool.GetActiveTool(toolInfoList);
            toolList.Adjust(toolInfoList.Count);
            if (toolList.Count > 0)
            {
                int i, length;
                for (i = 0, length = toolInfoList.Count; i < length; ++i)
                {
                    toolList[i].SetData(toolInfoList[i]);
                    // The button whose tool carries the remembered key becomes current, so the
                    // selection survives a hide and reshow.
                    if (currentToolLastSelectionKey == toolInfoList[i].key) { currentTool = toolList[i]; }
                }
                // With no match and nothing current, the first tool is chosen. Otherwise, a
                // current button at or past the new count falls back to the last tool, and a
                // negative index falls back to the first.
                if (currentTool == null && toolInfoList.Count > 0) { currentTool = toolList[0]; }
                else
                {
                    int index = toolList.GetElementIndex(currentTool);
                    if (index >= toolInfoList.Count) { currentTool = toolList[toolList.Count - 1]; }
                    else if (index < 0) { currentTool = toolList[0]; }
                }
                // The layout is rebuilt first, so the anchored positions read below already
                // reflect the new contents.
                LayoutRebuilder.ForceRebuildLayoutImmediate(toolContainer);
                Vector2 nextPos = new Vector2(-currentTool.cRectTransform.anchoredPosition.x, 0);
                // SwitchPanel snaps the strip into place; a change while the panel is shown slides
                // it.
                if (instant) { toolContainer.anchoredPosition = nextPos; }
                else MoveTo(nextPos);
            }
        }

        public override void SetFirstState()
        {
            commandPanel.SetFirstState(MenuMain.MenuType.Implement);
        }

        public override void SwitchPanel()
        {
            base.SwitchPanel();
            gameObject.SetActive(true);
            commandPanel.SwitchPanel(MenuMain.MenuType.Implement);
            MenuTool.AddListener(OnMenuToolChanged);
            UpdateItemContainer(true);
            BlockAll(false);
            // Each tool button is reset after the rebuild.
            for (int i = 0, length = toolList.Count; i < length; ++i)
            { toolList[i].Reset(); }
        }

        private void OnDestroy()
        {
            MenuTool.RemoveListener(OnMenuToolChanged);
            // MenuTool's state is cleared when the panel goes away.
            MenuTool.Clear();
        }
    }
}
