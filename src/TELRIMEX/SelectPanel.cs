/*
 * Plays this object's Animator select or deselect state on layer 0, looking the states up by
 * hashes computed once in Awake.
 */
using UnityEngine;

namespace TELRIMEX
{
    public class SelectPanel : MonoBehaviour
    {
        Animator _a = null;
        int _startAnimation;
        int _stopAnimation;

        void Awake()
        {
            _a = GetComponent<Animator>();
            _startAnimation = Animator.StringToHash("SelectModeAnimation");
            _stopAnimation = Animator.StringToHash("DeselectModeAnimation");
        }
        public void TurnOn()
        {
            _a.Play(_startAnimation, 0, 0);
        }
        public void TurnOff()
        {
            // Skips the deselect while the current state's normalized time is still exactly 0.
            if(_a.GetCurrentAnimatorStateInfo(0).normalizedTime != 0)
            {
                _a.Play(_stopAnimation, 0, 0);
            }
        }
    }
}
