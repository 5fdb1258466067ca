/*
 * Runs the main menu box, which grows and slides in when Menu reports that operation is enabled
 * and shrinks out when it is disabled. Inside the box, one of the top, movement and implement
 * panels is active at a time. Awake registers a one-shot listener for the first enable. That
 * listener activates the box, replaces itself with OnMenuOperateChange, shows the top panel and
 * reapplies every flag's current value. After that, flag changes block input, swap button handlers
 * and show the contact panel. Camera viewpoint events show or hide the action info, and keys in
 * Update move between panels. Within this class, only SwitchMenu changes activeMenuType.
 */
using System;
using System.Collections;
using Common;
using SolneVik;
using Window3DGeneric = SolneVik.Window3DGeneric<int>;
using UnityEngine;

namespace SilverMenu.Internal
{
    public class MenuMain : MonoRectCached
    {
        public enum MenuType
        {
            None,
            Top,
            Movement,
            Implement
        }

        [SerializeField]
        RectTransform menuBox = null;
        [SerializeField]
        MenuActionInfo actionInfo = null;
        [SerializeField]
        MenuFBMovement movement = null;
        [SerializeField]
        MenuFBTop top = null;
        [SerializeField]
        MenuImplement implement = null;
        [SerializeField]
        MenuContactOperator menuContact = null;

        [SerializeField]
        GameObject clickBlock = null;

        MenuBox currentMenu;
        /// <summary>
        /// Starts as None, so the first switch to Top always goes through.
        /// </summary>
        public MenuType activeMenuType;

        /// <summary>
        /// The box's position and size as laid out, read in Awake; Anim uses them as the open end.
        /// </summary>
        Vector3 initPos;
        Vector2 initSize;

        /// <summary>
        /// Input button names taken from the names of MenuButtonId members; keyIdBack is fixed.
        /// </summary>
        string keyIdCommand, keyIdImplement, keyIdSettings, keyIdMovement;
        bool settingsAvalible;
        string keyIdBack = "movemenuback";
        // The callback of the latest opening, for an opening asked for while the menu closes.
        Action openCallback;

        protected override void Awake()
        {
            base.Awake();
            // Declared before it is assigned so the lambda can remove itself from the listener
            // list.
            Action<bool, Action> onFirstEnable = null;
            onFirstEnable = (value, callBack) =>
            {
                if (value)
                {
                    menuBox.gameObject.SetActive(true);
                    Menu.OnOperateChangeRemoveListener(onFirstEnable);
                    Menu.OnOperateChangeAddListener(OnMenuOperateChange);
                    // The top panel is chosen before OnMenuOperateChange runs, because that method
                    // uses currentMenu, which is unset until a panel is chosen.
                    SwitchMenu(MenuType.Top, true);
                    OnMenuOperateChange(value, callBack);
                    // Replays each flag's current value so the panel now on screen matches the
                    // flags.
                    OnMenuFlagChange(Menu.Flag.Operate, Menu.GetFlagValue(Menu.Flag.Operate));
                    OnMenuFlagChange(Menu.Flag.MovementOperate, Menu.GetFlagValue(Menu.Flag.MovementOperate));
                    OnMenuFlagChange(Menu.Flag.SaveOperate, Menu.GetFlagValue(Menu.Flag.SaveOperate));
                    OnMenuFlagChange(Menu.Flag.ContactOnly, Menu.GetFlagValue(Menu.Flag.ContactOnly));
                    OnMenuFlagChange(Menu.Flag.NorthDir, Menu.GetFlagValue(Menu.Flag.NorthDir));
                }
            };

            Menu.OnFlagChangeAddListener(OnMenuFlagChange);
            Menu.OnBlinkStartAddListener(OnMenuBlinkStart);
            MenuContact.AddListener(OnMenuContact);

            // Read before any animation changes the box.
            initPos = menuBox.anchoredPosition;
            initSize = menuBox.sizeDelta;
            Menu.OnOperateChangeAddListener(onFirstEnable);

            keyIdCommand = MenuButtonId.c.ToString();
            keyIdImplement = MenuButtonId.i.ToString();
            keyIdSettings = MenuButtonId.s.ToString();
            keyIdMovement = MenuButtonId.m.ToString();

            // Navigating on the top panel closes the contact panel and refreshes the top submit
            // block.
            top.AddListenerNavigation(() =>
            {
                if (menuContact.active) { menuContact.Hide(); }
                UpdateTopBlock();
            });

            // The contact panel's visibility decides both blocks, so both are refreshed when it
            // changes.
            menuContact.onVisibilityChanged = () =>
            {
                UpdateMovementBlock();
                UpdateTopBlock();
            };
        }

        void Start()
        {
            // Everything starts hidden; the box appears on the first operate enable.
            menuContact.Hide();
            movement.Visible(false);
            top.Visible(false);
            implement.Visible(false);
            menuBox.gameObject.SetActive(false);

            Window3DGeneric.CameraViewpointListenerAdd(OnCameraEvent);
            Window3DGeneric.AddToWindowHierarchy(actionInfo.cRectTransform, Vector2.zero);

            SilverSettings.ApplyCurrentSettings();

            // The c button toggles the contact panel, and the i button closes it and opens the
            // implement panel.
            top.AddListener(MenuButtonId.c, () =>
            {
                menuContact.Toggle();
                UpdateTopBlock();
            });
            top.AddListener(MenuButtonId.i, () =>
            {
                menuContact.Hide();
                SwitchMenu(MenuType.Implement, false);
            });
        }

        void Update()
        {
            switch (activeMenuType)
            {
                case MenuType.Movement:
                    {
                        // Keys are read only while the camera is still and the Operate flag is
                        // exactly 1, and a key counts on release. Back returns to the top panel
                        // with the cancel sound, and the settings key works while SaveOperate is
                        // set.
                        if (!Window3DGeneric.IsCameraMove() && Menu.GetFlagValue(Menu.Flag.Operate) == 1)
                        {
                            if (SilverInput.GetButtonUp(keyIdBack))
                            {
                                SoundPlayer.PlayOnceSE("SE_CANCEL");
                                SwitchMenu(MenuType.Top, false);
                            }
                            else if (SilverInput.GetButtonUp(keyIdCommand) && activeMenuType == MenuType.Movement)
                            {
                                menuContact.Toggle();
                                top.SetSelectedButton(MenuButtonId.c);
                            }
                            else if (SilverInput.GetButtonUp(keyIdImplement) && activeMenuType == MenuType.Movement)
                            {
                                menuContact.Hide();
                                SwitchMenu(MenuType.Implement, false);
                            }
                            else if (SilverInput.GetButtonUp(keyIdSettings) && settingsAvalible)
                            { OpenSettingsMenu(); }
                            else if (SilverInput.GetButtonUp(keyIdMovement) && activeMenuType == MenuType.Implement)
                            {
                                SwitchMenu(MenuType.Movement, false);
                            }
                        }
                    }
                    break;
                case MenuType.Implement:
                    {
                        if (!Window3DGeneric.IsCameraMove() && Menu.GetFlagValue(Menu.Flag.Operate) == 1)
                        {
                            if (SilverInput.GetButtonUp(keyIdBack))
                            {
                                SoundPlayer.PlayOnceSE("SE_CANCEL");
                                SwitchMenu(MenuType.Top, false);
                            }
                            else if (SilverInput.GetButtonUp(keyIdCommand) && activeMenuType == MenuType.Movement)
                            {
                                menuContact.Toggle();
                                top.SetSelectedButton(MenuButtonId.c);
                            }
                            else if (SilverInput.GetButtonUp(keyIdImplement) && activeMenuType == MenuType.Movement)
                            {
                                menuContact.Hide();
                                SwitchMenu(MenuType.Implement, false);
                            }
                            else if (SilverInput.GetButtonUp(keyIdSettings) && settingsAvalible)
                            { OpenSettingsMenu(); }
                            else if (SilverInput.GetButtonUp(keyIdMovement) && activeMenuType == MenuType.Implement)
                            {
                                SwitchMenu(MenuType.Movement, false);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        void OnCameraEvent(Camera3D.ViewPointEventData cameraEvent)
        {
            switch (cameraEvent.eventType)
            {
                // Leaving a viewpoint hides the action info; arriving at or setting a viewpoint
                // checks whether the new one has a contact point.
                case Camera3D.ViewPointEvent.LeaveMove:
                    actionInfo.Hide();
                    break;
                case Camera3D.ViewPointEvent.Set:
                case Camera3D.ViewPointEvent.ArriveMove:
                    CheckAvailableAction();
                    break;
            }
        }

        void CheckAvailableAction()
        {
            if (Window3DGeneric.GetCameraContactPointFlag())
            { actionInfo.Show(); }
            else
            { actionInfo.Hide(); }
        }

        void SwitchMenu(MenuType type, bool first)
        {
            // Choosing the active type again does nothing.
            if (activeMenuType != type)
            {
                // The outgoing panel is hidden; None has no panel to hide.
                switch (activeMenuType)
                {
                    case MenuType.Implement:
                        implement.Hide();
                        break;
                    case MenuType.Movement:
                        movement.Hide();
                        break;
                    case MenuType.Top:
                        top.Hide();
                        break;
                }
                switch (type)
                {
                    case MenuType.Implement:
                        currentMenu = implement;
                        break;
                    case MenuType.Movement:
                        currentMenu = movement;
                        // The movement panel's keyboard block is refreshed as the panel becomes
                        // current.
                        UpdateMovementBlock();
                        break;
                    case MenuType.Top:
                        currentMenu = top;
                        break;
                }
                activeMenuType = type;
                currentMenu.Visible(true);
                // A first showing plays ShowUp and sets the first state; a later switch uses the
                // panel's own SwitchPanel.
                if (first)
                {
                    currentMenu.ShowUp();
                    currentMenu.SetFirstState();
                }
                else
                { currentMenu.SwitchPanel(); }
            }
        }

        void OnMenuOperateChange(bool value, Action callback)
        {
            // Any open or close animation still running is stopped, so a new request replaces it.
            StopAllCoroutines();
            if (value)
            {
                // Kept so that a close which turns back into an open can pass the same callback
                // on.
                openCallback = callback;
                gameObject.SetActive(true);
                actionInfo.gameObject.SetActive(true);
                // The panel stays hidden while the box grows and is shown once it has finished.
                currentMenu.gameObject.SetActive(false);
                StartCoroutine(Anim(value, () =>
                {
                    enabled = true;
                    switch (activeMenuType)
                    {
                        case MenuType.Movement:
                            currentMenu.gameObject.SetActive(true);
                            currentMenu.ShowUp();
                            UpdateMovementBlock();
                            break;
                        // A reopen while the implement panel was active returns to the movement
                        // panel.
                        case MenuType.Implement:
                            SwitchMenu(MenuType.Movement, false);
                            break;
                        default:
                            currentMenu.gameObject.SetActive(true);
                            currentMenu.ShowUp();
                            break;
                    }
                    CheckAvailableAction();
                    // The callback is invoked without a null check, so callers must pass one.
                    callback.Invoke();
                }));
            }
            else
            {
                // Closing stops Update at once, before the animation starts.
                enabled = false;
                actionInfo.gameObject.SetActive(false);
                // When the object is already inactive, no animation runs and the callback is not
                // invoked.
                if (gameObject.activeSelf)
                {
                    actionInfo.Hide();
                    menuContact.Hide();
                    currentMenu.Hide();
                    StartCoroutine(Anim(value, () =>
                    {
                        callback.Invoke();
                        gameObject.SetActive(false);
                        // A callback that gave the menu straight back (an event with nothing to do)
                        // had its opening stopped with this object: it opens again.
                        if (Menu.isEnabled) OnMenuOperateChange(true, openCallback);
                    }));
                }
            }
        }

        void OnMenuFlagChange(Menu.Flag flag, int value)
        {
            // Any nonzero value counts as set.
            bool valueBool = value == 0 ? false : true;
            switch (flag)
            {
                case Menu.Flag.MovementOperate:
                    // Turning MovementOperate off forces the top panel and removes the m button
                    // handler; turning it on makes m open the movement panel.
                    if (!valueBool)
                    {
                        SwitchMenu(MenuType.Top, false);
                        top.AddListener(MenuButtonId.m, null);
                    }
                    else
                    {
                        top.AddListener(MenuButtonId.m, () =>
                        {
                            SwitchMenu(MenuType.Movement, false);
                        });
                    }
                    break;
                case Menu.Flag.ContactOnly:
                    // ContactOnly shows the contact panel and disables the top panel's buttons.
                    if (valueBool)
                    {
                        menuContact.Show();
                        top.ButtonActive(false);
                    }
                    else
                    {
                        menuContact.Hide();
                        top.ButtonActive(true);
                    }
                    break;
                case Menu.Flag.SaveOperate:
                    // This value also gates the settings key in Update.
                    settingsAvalible = valueBool;
                    if (valueBool)
                    { top.AddListener(MenuButtonId.s, OpenSettingsMenu); }
                    else { top.AddListener(MenuButtonId.s, null); }
                    break;
                case Menu.Flag.Operate:
                    // Operate at 0 blocks the keyboard on both panels and turns on the click
                    // blocker.
                    movement.SetKeyboardBlock(!valueBool);
                    top.SetKeyboardBlock(!valueBool);
                    clickBlock.SetActive(!valueBool);
                    break;
                case Menu.Flag.NorthDir:
                    // The raw value is passed on, not the bool.
                    movement.SetNorthDir(value);
                    break;
            }
        }

        void OpenSettingsMenu()
        {
            // The contact panel is disabled while the blurred screenshot is built, and enabled
            // again just before the save screen opens. The box stays hidden until that screen's
            // callback runs.
            menuContact.enabled = false;
            menuContact.Hide();
            Common.ScreenShotManager.BuildScreenShot(ScreenShotBlurValue.S_ULTRA_MEDIUM, () =>
            {
                menuBox.gameObject.SetActive(false);
                menuContact.enabled = true;
                ScreenGameMenu.OpenSave(() => { menuBox.gameObject.SetActive(true); });
            });
        }

        /// <summary>
        /// Each block holds while the contact panel is active or Operate is 0.
        /// </summary>
        void UpdateMovementBlock()
        { movement.SetKeyboardBlock(menuContact.active || Menu.GetFlagValue(Menu.Flag.Operate) == 0); }
        void UpdateTopBlock()
        { top.BlockSubmit(menuContact.active || Menu.GetFlagValue(Menu.Flag.Operate) == 0); }

        /// <summary>
        /// After a 0.2 second wait, t climbs by twice the frame time, so the motion takes about
        /// half a second. Height moves linearly while y eases by 1 - (1 - t)^3. At t = 0.5, height
        /// is halfway and y is 87.5% of the way. Closing swaps the start and end values so both run
        /// to 0.
        /// </summary>
        IEnumerator Anim(bool showUp, Action onDone)
        {
            float t = 0, s;

            float yInit = 0;
            float yEnd = initPos.y;

            float hInit = 0;
            float hEnd = initSize.y;

            float speed = 2f;

            if (!showUp)
            {
                yInit = yEnd;
                yEnd = 0;
                hInit = hEnd;
                hEnd = 0;
            }
            else
            {
                menuBox.anchoredPosition = new Vector2(initPos.x, yInit);
            }

            yield return new WaitForSeconds(0.2f);

            while (t < 1)
            {
                s = 1 - t;
                menuBox.anchoredPosition = new Vector2(initPos.x, Mathf.Lerp(yInit, yEnd, 1 - s * s * s));
                menuBox.sizeDelta = new Vector2(initSize.x, Mathf.Lerp(hInit, hEnd, t));
                t += Time.deltaTime * speed;
                yield return null;
            }
            // The loop stops once t reaches 1, so the exact end values are set before onDone runs.
            menuBox.anchoredPosition = new Vector2(initPos.x, yEnd);
            menuBox.sizeDelta = new Vector2(initSize.x, hEnd);
            onDone();
        }

        void OnMenuContact(int eventId)
        {

        }

        void OnMenuBlinkStart()
        { top.BlinkStart(MenuButtonId.c); }

        private void OnDestroy()
        {
            Window3DGeneric.CameraViewpointListenerRemove(OnCameraEvent);
            MenuContact.RemoveListener(OnMenuContact);
            Menu.OnOperateChangeRemoveListener(OnMenuOperateChange);
            Menu.OnFlagChangeRemoveListener(OnMenuFlagChange);
            Menu.OnBlinkStartRemoveListener(OnMenuBlinkStart);
            // Menu's state is cleared when this object goes.
            Menu.Clear();
        }
    }
}
