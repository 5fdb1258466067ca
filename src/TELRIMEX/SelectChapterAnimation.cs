/*
 * Keeps two sets of chapter-select panels mutually exclusive. The right set is a turntable, switch
 * panel, red lights, select panel and the place wave; the left set has the same kinds plus the
 * trans wave. Turning one side on starts all its parts and, if the other side was on, turns that
 * side's parts off. The _rightOn and _leftOn flags make a repeated call for a side that is already
 * lit do nothing.
 */
using UnityEngine;

namespace TELRIMEX
{
    public class SelectChapterAnimation : MonoBehaviour
    {
        [SerializeField] SoundWave trans = null;
        [SerializeField] SoundWave place = null;

        [SerializeField] SelectPanel selectRight = null;
        [SerializeField] SelectPanel selectLeft = null;

        [SerializeField] RedLightPanel redLightRight = null;
        [SerializeField] RedLightPanel redLightLeft = null;

        [SerializeField] SwitchTopPanel switchPanelLeft = null;
        [SerializeField] SwitchTopPanel switchPanelRight = null;

        [SerializeField] TurnTable turnTableLeft = null;
        [SerializeField] TurnTable turnTableRight = null;

        bool _rightOn = false;
        bool _leftOn = false;

        public void TurnAllRightPanelOn()
        {
            // The new side is started before the old side is stopped, so during a switch both
            // sides' animations run at the same time.
            if(!_rightOn)
            {
                _rightOn = true;
                turnTableRight.TurnOn();
                switchPanelRight.TurnOn();
                redLightRight.TurnOn();
                selectRight.TurnOn();
                place.TurnOn();
                if (_leftOn)
                {
                    _leftOn = false;
                    trans.TurnOff();
                    selectLeft.TurnOff();
                    redLightLeft.TurnOff();
                    turnTableLeft.TurnOff();
                    // The switch panel is turned off only while its animOn reports that it is
                    // animating.
                    if (switchPanelLeft.animOn)
                    {
                        switchPanelLeft.TurnOff();
                    }
                }
            }
        }
        public void TurnAllLeftPanelOn()
        {
            if(!_leftOn)
            { 
                _leftOn = true;
                turnTableLeft.TurnOn();
                switchPanelLeft.TurnOn();
                redLightLeft.TurnOn();
                selectLeft.TurnOn();
                trans.TurnOn();
                if (_rightOn)
                {
                    _rightOn = false;
                    place.TurnOff();
                    selectRight.TurnOff();
                    redLightRight.TurnOff();
                    turnTableRight.TurnOff();
                    if (switchPanelRight.animOn)
                    {
                        switchPanelRight.TurnOff();
                    }
                }
            }
        }
        /// <summary>
        /// Calls every TurnOff without checking the flags; RedLightPanel and SelectPanel each guard
        /// their own TurnOff.
        /// </summary>
        public void TurnAllPanelOff()
        {
            _leftOn = false;
            trans.TurnOff();
            selectLeft.TurnOff();
            redLightLeft.TurnOff();
            turnTableLeft.TurnOff();
            if(switchPanelLeft.animOn)
            {
                switchPanelLeft.TurnOff();
            }
            _rightOn = false;
            place.TurnOff();
            selectRight.TurnOff();
            redLightRight.TurnOff();
            turnTableRight.TurnOff();
            if (switchPanelRight.animOn)
            {
                switchPanelRight.TurnOff();
            }
        }

    }
}
