/*
 * Plays an in or out state on every Animator in _a from its start and records the last request in
 * animOn. State names are hashed in Awake, so TurnOn and TurnOff must come after it.
 */
using UnityEngine;

namespace TELRIMEX
{
    public class SwitchTopPanel : MonoBehaviour
    {
        [SerializeField] private Animator[] _a;

        private int _startA;
        private int _endA;

        public bool animOn;

        private void Awake()
        {
            _startA = Animator.StringToHash("SwitchAnimation");
            _endA = Animator.StringToHash("SwitchAnimationOut");
        }

        public void TurnOn()
        {
            animOn = true;
            for (int i = 0; i < _a.Length; i++)
            {
                // Layer 0 at normalised time 0 restarts the clip even when it is already playing.
                _a[i].Play(_startA, 0, 0f);
            }
        }

        public void TurnOff()
        {
            animOn = false;
            for (int i = 0; i < _a.Length; i++)
            {
                _a[i].Play(_endA, 0, 0f);
            }
        }
    }
}
