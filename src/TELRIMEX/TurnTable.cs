/*
 * Drives a turntable. TurnOn and TurnOff play the in and out states of this object's Animator, and
 * PlayLight sweeps _lightPoint once around its z axis. The light rests at 180 degrees, which
 * TurnOff and the end of each sweep restore.
 */
using System.Collections;
using UnityEngine;

namespace TELRIMEX
{
    public class TurnTable : MonoBehaviour
    {
        private Animator _a;
        private int _inAnim;
        private int _outAnim;

        [SerializeField] private GameObject _lightPoint;

        private void Awake()
        {
            _a = GetComponent<Animator>();
            _inAnim = Animator.StringToHash("TurnTableLeftAnimationIn");
            _outAnim = Animator.StringToHash("TurnTableLeftAnimationOut");
        }

        public void TurnOn()
        {
            _a.Play(_inAnim, 0, 0f);
        }
        public void TurnOff()
        {
            // The out state plays only once layer 0's current state has moved past normalised time
            // 0.
            if (_a.GetCurrentAnimatorStateInfo(0).normalizedTime != 0)
            {
                // Stopping coroutines ends any running sweep, so it cannot overwrite the reset
                // rotation on the next line.
                StopAllCoroutines();
                _a.Play(_outAnim, 0, 0f);
                _lightPoint.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
            }
        }

        public void PlayLight()
        {
            StopAllCoroutines();
            _lightPoint.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
            StartCoroutine(Animate());
        }

        IEnumerator Animate()
        {
            float s = 180;
            bool run = true;
            while (run)
            {
                // The angle falls from 180 at 460 degrees per second. It passes -180 after 360/460
                // ≈ 0.78 s, which is one full turn.
                s += Time.deltaTime * 460 * -1;
                _lightPoint.transform.rotation = Quaternion.Euler(new Vector3(0,0,s));
                
                if (s < -180)
                {
                    run = false;
                }
                yield return null;
            }
            _lightPoint.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
            yield break;
        }
    }
}
