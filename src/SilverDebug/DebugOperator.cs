/*
 * A debug component with a serialized start mode, defaulting to Chapter and chosen from a fixed
 * enum. On start it waits one frame, then applies the current settings through SilverSettings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SilverDebug
{
    public class DebugOperator : MonoBehaviour
    {
        /// <summary>
        /// Values are grouped by range: -1 for none, 0 for Chapter, 1000s for debug scenes, and
        /// consecutive chapter entries from 2000 to 2013.
        /// </summary>
        public enum Mode
        {
            none = -1,
            
            Chapter = 0,
            
            DebugScene = 1000,
            DebugVideo = 1001,
            DebugMessage = 1002,
            DebugForest = 1003,
            
            DebugChapter_00_Lun = 2000,
            DebugChapter_01_Dec = 2001,
            DebugChapter_02_Spe = 2002,
            DebugChapter_03_Par = 2003,
            DebugChapter_04_Kam = 2004,
            DebugChapter_05_Lif = 2005,
            DebugChapter_06_NIW = 2006,
            DebugChapter_07_Whi = 2007,
            DebugChapter_P1_RDE = 2008,
            DebugChapter_P2_RSP = 2009,
            DebugChapter_P3_RPA = 2010,
            DebugChapter_P4_RKA = 2011,
            DebugChapter_P5_RLI = 2012,
            DebugChapter_P6_YAMI = 2013,
        }

        [SerializeField] Mode mode = Mode.Chapter;

        /// <summary>
        /// Settings are applied on the frame after this object starts, not during Start itself.
        /// </summary>
        IEnumerator Start()
        {
            yield return null;

            SilverSettings.ApplyCurrentSettings();
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
