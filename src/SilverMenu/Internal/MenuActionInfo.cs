/*
 * Shows on-screen hints pointing toward the block events reachable from the camera's current
 * viewpoint. Show records a contact for each reachable direction that has block events, noting the
 * direction's position and the look taken from its first event's attr. It then subscribes to
 * camera events and evaluates once. Each camera arrival or look change reruns
 * CheckContactOrientation, which clears the per-container flags, raises them through
 * IndicateDirection, then shows or hides every container and offsets the shown ones. Leave events
 * hide the containers, and Hide and OnDisable unsubscribe. Start must run before Show or Hide,
 * since it builds the dictionary and the array.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using Common;
using System;
using SolneVik;

namespace SilverMenu.Internal
{
    public class MenuActionInfo : MonoRectCached
    {
        /// <summary>
        /// Its active state doubles as the shown flag: Hide only unsubscribes and clears indicators
        /// while it is active.
        /// </summary>
        [SerializeField]
        private GameObject contactPoint;

        [SerializeField]
        private MenuActionInfoDirContainer dirCurrent;

        [SerializeField]
        private MenuActionInfoDirContainer dirLeft;

        [SerializeField]
        private MenuActionInfoDirContainer dirRight;

        [SerializeField]
        private MenuActionInfoDirContainer dirBellow;

        [SerializeField]
        private MenuActionInfoDirContainer dirAbove;

        [SerializeField]
        private MenuActionInfoDirContainer dirBehind;

        /// <summary>
        /// One flag per container, true when some contact calls for that indicator in the current
        /// evaluation; keyed by the container objects themselves, so the six serialized containers
        /// must be distinct and non-null or Add in Start throws.
        /// </summary>
        private Dictionary<MenuActionInfoDirContainer, bool> dirIndicatorDic;
        /// <summary>
        /// Same keys as dirIndicatorDic in its key order; the reset loops walk this array and
        /// assign the dictionary values through the indexer.
        /// </summary>
        private MenuActionInfoDirContainer[] dirIndicatorArr;

        /// <summary>
        /// Where an indicator points relative to the camera: Current means the contact is in view,
        /// and the others name the container that IndicateDirection raises.
        /// </summary>
        private enum ContactDirection
        {
            Current,
            Left,
            Right,
            Bellow,
            Above,
            Behind
        }

        /// <summary>
        /// One contact: contactDirIndex is the position of the direction within the viewpoint's
        /// dirDataNo array, and contactLook is the camera look that faces it.
        /// </summary>
        private struct ContactData
        {
            public int contactDirIndex;
            public Camera3D.LookOption contactLook;
        }

        /// <summary>
        /// Rebuilt on each Show; empty when no reachable direction has block events, in which case
        /// every indicator stays hidden.
        /// </summary>
        private List<ContactData> contactDataList = new List<ContactData>();


        /// <summary>
        /// The Add order fixes the key order that dirIndicatorArr copies and that the offset count
        /// in CheckContactOrientation walks. Ending with Hide clears leftover indicators, but only
        /// if contactPoint starts active.
        /// </summary>
        void Start()
        {
            dirIndicatorDic = new Dictionary<MenuActionInfoDirContainer, bool>();
            dirIndicatorDic.Add(dirCurrent, false);
            dirIndicatorDic.Add(dirBellow, false);
            dirIndicatorDic.Add(dirAbove, false);
            dirIndicatorDic.Add(dirLeft, false);
            dirIndicatorDic.Add(dirRight, false);
            dirIndicatorDic.Add(dirBehind, false);

            dirIndicatorArr = new MenuActionInfoDirContainer[dirIndicatorDic.Count];
            dirIndicatorDic.Keys.CopyTo(dirIndicatorArr, 0);

            Hide();
        }

        public void Show()
        {
            // Resets the RectTransform to zero size and position and turns on contactPoint before
            // scanning the viewpoint.
            cRectTransform.sizeDelta = Vector3.zero;
            cRectTransform.anchoredPosition = Vector3.zero;
            contactPoint.SetActive(true);
            
            SifData.ViewPointData viewData = Window3D.GetCameraViewPoint();
            contactDataList.Clear();
            //idendify contact directions from viewpoint.
            int[] reachableDirArr = viewData.dirDataNo;
            for (int i = 0, cnt = reachableDirArr.Length; i < cnt; ++i)
            {
                // Only the first block event of a direction decides its contact; directions with a
                // null or empty event list add nothing.
                int[] stageBlockEvents = Window3D.GetStageDirData(reachableDirArr[i]).blockEventDataId;
                if (stageBlockEvents != null && stageBlockEvents.Length > 0)
                {
                    int attr = Window3D.GetStageBlockEventData(stageBlockEvents[0]).attr;
                    ContactData contactData = new ContactData();
                    // attr 11 maps to FORWARD and 7 to DOWN; any other attr leaves contactLook at
                    // the enum's default value, and the contact is still added.
                    switch (attr)
                    {
                        case 11:
                            contactData.contactLook = SolneVik.Camera3D.LookOption.FORWARD;
                            break;

                        case 7:
                            contactData.contactLook = SolneVik.Camera3D.LookOption.DOWN;
                            break;
                    }
                    // Stores i, the position in reachableDirArr, not the dirDataNo value;
                    // CheckContactOrientation compares it with the camera's direction index.
                    contactData.contactDirIndex = i;
                    contactDataList.Add(contactData);
                }
            }

            // Subscribes before the first evaluation so later camera moves keep the indicators
            // current.
            Window3D.CameraViewpointListenerAdd(OnCameraEvent);
            CheckContactOrientation(Window3D.GetCameraDirection(), Window3D.GetCameraLook());
        }

        /// <summary>
        /// Unsubscribes even when Hide was not called, so a disabled object receives no camera
        /// events.
        /// </summary>
        void OnDisable()
        {
            Window3D.CameraViewpointListenerRemove(OnCameraEvent);
        }

        /// <summary>
        /// Hides every container and clears its flag; does nothing when contactPoint is already
        /// inactive.
        /// </summary>
        public void Hide()
        {
            if (contactPoint.activeSelf)
            {
                Window3D.CameraViewpointListenerRemove(OnCameraEvent);
                contactPoint.SetActive(false);
                for (int i = 0, cnt = dirIndicatorArr.Length; i < cnt; ++i)
                {
                    dirIndicatorArr[i].Hide();
                    dirIndicatorDic[dirIndicatorArr[i]] = false;
                }
            }
        }

        private void OnCameraEvent(Camera3D.ViewPointEventData cameraEvent)
        {
            // Leave events only hide the containers and leave the flags as they are; the next
            // arrival or look event recomputes them. ArriveDir and LookForward both evaluate with
            // FORWARD, and other event types are ignored.
            switch (cameraEvent.eventType)
            {
                case Camera3D.ViewPointEvent.LeaveMove:
                case Camera3D.ViewPointEvent.LeaveDir:
                case Camera3D.ViewPointEvent.LeaveLook:
                    foreach (KeyValuePair<MenuActionInfoDirContainer, bool> indicator in dirIndicatorDic)
                    {
                        indicator.Key.Hide();
                    }
                    break;

                case Camera3D.ViewPointEvent.ArriveDir:
                    CheckContactOrientation(cameraEvent.directionIndex, Camera3D.LookOption.FORWARD);
                    break;

                case Camera3D.ViewPointEvent.LookUp:
                    CheckContactOrientation(cameraEvent.directionIndex, Camera3D.LookOption.UP);
                    break;

                case Camera3D.ViewPointEvent.LookDown:
                    CheckContactOrientation(cameraEvent.directionIndex, Camera3D.LookOption.DOWN);
                    break;

                case Camera3D.ViewPointEvent.LookForward:
                    CheckContactOrientation(cameraEvent.directionIndex, Camera3D.LookOption.FORWARD);
                    break;
            }
        }

        /// <summary>
        /// Two passes: the first raises flags for each contact relative to the camera's direction
        /// dirIndex and look lookDir, and the second shows or hides each container from its flag.
        /// </summary>
        private void CheckContactOrientation(int dirIndex, Camera3D.LookOption lookDir)
        {
            for (int i = 0, cnt = dirIndicatorArr.Length; i < cnt; ++i)
            {
                // Clears the previous evaluation so only contacts seen in this call raise
                // indicators.
                dirIndicatorDic[dirIndicatorArr[i]] = false;
            }

            for (int i = 0, cnt = contactDataList.Count; i < cnt; ++i)
            {
                MenuActionInfo.ContactData contactData = contactDataList[i];

                int contactDir = contactData.contactDirIndex;
                Camera3D.LookOption contactLook = contactDataList[i].contactLook;

                // Contact on the camera's own direction: a matching look means it is in view.
                // Otherwise a DOWN contact is below, and a FORWARD contact is below when the
                // camera looks UP and above when it looks any other way. Contacts with other looks
                // raise nothing here.
                if (contactDir == dirIndex)
                {
                    if (contactLook == lookDir)
                    {
                        IndicateDirection(ContactDirection.Current);
                    }
                    else
                    {
                        switch (contactLook)
                        {
                            case Camera3D.LookOption.DOWN:
                                IndicateDirection(ContactDirection.Bellow);
                                break;

                            case Camera3D.LookOption.FORWARD:
                                if (lookDir == Camera3D.LookOption.UP)
                                {
                                    IndicateDirection(ContactDirection.Bellow);
                                }
                                else
                                {
                                    IndicateDirection(ContactDirection.Above);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Directions 0 to 3 form a ring: (contactDir - dirIndex + 4) % 4 gives 1 for
                    // Right, 2 for Behind and 3 for Left. For example, contactDir 3 with dirIndex
                    // 0 gives 3, so Left. Indices outside 0 to 3 raise nothing.
                    switch (contactDir)
                    {
                        case 0:
                            switch (dirIndex)
                            {
                                case 1:
                                    IndicateDirection(ContactDirection.Left);
                                    break;
                                case 2:
                                    IndicateDirection(ContactDirection.Behind);
                                    break;
                                case 3:
                                    IndicateDirection(ContactDirection.Right);
                                    break;
                            }
                            break;
                        case 1:
                            switch (dirIndex)
                            {
                                case 0:
                                    IndicateDirection(ContactDirection.Right);
                                    break;
                                case 2:
                                    IndicateDirection(ContactDirection.Left);
                                    break;
                                case 3:
                                    IndicateDirection(ContactDirection.Behind);
                                    break;
                            }
                            break;
                        case 2:
                            switch (dirIndex)
                            {
                                case 0:
                                    IndicateDirection(ContactDirection.Behind);
                                    break;
                                case 1:
                                    IndicateDirection(ContactDirection.Right);
                                    break;
                                case 3:
                                    IndicateDirection(ContactDirection.Left);
                                    break;
                            }
                            break;
                        case 3:
                            switch (dirIndex)
                            {
                                case 0:
                                    IndicateDirection(ContactDirection.Left);
                                    break;
                                case 1:
                                    IndicateDirection(ContactDirection.Behind);
                                    break;
                                case 2:
                                    IndicateDirection(ContactDirection.Right);
                                    break;
                            }
                            break;
                    }
                }
            }


            // Second pass: each shown container is offset by the number of raised containers
            // enumerated before it, so stacked indicators do not overlap.
            foreach (KeyValuePair<MenuActionInfoDirContainer, bool> indicator in dirIndicatorDic)
            {
                if (!indicator.Value)
                {
                    indicator.Key.Hide();
                }
                else
                {
                    // Counts only raised containers earlier in enumeration order, stopping at this
                    // one. Left and Right skip each other, so both take the same slot. For
                    // example, with Current and Left raised and Current enumerated first, Left
                    // gets shownCount 1 and its markers sit at x = ±(370 + 65) = ±435.
                    int shownCount = 0;
                    foreach (KeyValuePair<MenuActionInfoDirContainer, bool> shownIndicator in dirIndicatorDic)
                    {
                        if (shownIndicator.Key == indicator.Key)
                        {
                            break;
                        }
                        else if (shownIndicator.Value)
                        {
                            if (indicator.Key == dirLeft ||
                                indicator.Key == dirRight)
                            {
                                if (shownIndicator.Key == dirLeft ||
                                    shownIndicator.Key == dirRight)
                                {
                                    continue;
                                }
                                shownCount++;
                            }
                            else
                            {
                                shownCount++;
                            }
                        }
                    }

                    // Behind uses the parameterless Show, which leaves its markers where they
                    // already are.
                    if (indicator.Key == dirBehind)
                    {
                        indicator.Key.Show();
                    }
                    else
                    {
                        indicator.Key.Show(shownCount);
                    }                
                }
            }
        }

        /// <summary>
        /// Raises the flag for the container matching contactDir; several contacts may raise the
        /// same one, and it still shows once.
        /// </summary>
        private void IndicateDirection(ContactDirection contactDir)
        {
            MenuActionInfoDirContainer dirContainer = null;

            switch (contactDir)
            {
                case ContactDirection.Current:
                    dirContainer = dirCurrent;
                    break;
                case ContactDirection.Above:
                    dirContainer = dirAbove;
                    break;
                case ContactDirection.Bellow:
                    dirContainer = dirBellow;
                    break;
                case ContactDirection.Left:
                    dirContainer = dirLeft;
                    break;
                case ContactDirection.Right:
                    dirContainer = dirRight;
                    break;
                case ContactDirection.Behind:
                    dirContainer = dirBehind;
                    break;
            }
            if (dirContainer != null)
            {
                dirIndicatorDic[dirContainer] = true;
            }
        }
    }
}
