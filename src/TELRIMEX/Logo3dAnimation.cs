/*
 * Drives a title logo made from this object's child meshes. Every enable after the first disable
 * plays a sound, turns on the camera's sun-shaft effect, resets the shader values and starts a
 * timeline: the pieces shake, the material's intensity pulses, and then the pieces drift outward
 * along per-piece angles. Each loop is a self-restarting coroutine, so StopAllCoroutines ends all
 * of them together. A key press flings the pieces outward for about 0.2 seconds, then fades the
 * material and tweens the pieces back to their recorded positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;

namespace TELRIMEX
{
    public class Logo3dAnimation : MonoBehaviour
    {
        /// <summary>
        /// Direction of travel for each child, in degrees and in child order. AnimateMesh indexes
        /// the meshes by this array, so it must not be longer than the child count.
        /// </summary>
        public float[] angles = null;
        Transform[] _meshs = null;
        int _meshsCount = 0;
        [SerializeField] Material _mat = null;
        [SerializeField] Vector3[] _origPos = null;
        bool _moving = false;
        /// <summary>
        /// Stays false until the first OnDisable, so the enable that follows Awake starts no
        /// animation.
        /// </summary>
        bool _init = false;
        Camera _cam = null;
        SunShafts _camFx = null;
        IEnumerator SoundCoroutine = null;

        /// <summary>
        /// Divisor for the drift step: at 500, each frame moves a piece 1/500 of a unit along its
        /// angle.
        /// </summary>
        int speed = 500;

        void Awake()
        {
            _cam = Camera.main;
            _camFx = _cam.GetComponent<SunShafts>();
            _camFx.enabled = false;
            _init = false;

            _meshsCount = transform.childCount;
            _meshs = new Transform[_meshsCount];
            _origPos = new Vector3[_meshsCount];
            for (int i = 0; i < _meshsCount; i++)
            {
                _meshs[i] = transform.GetChild(i).gameObject.transform.GetComponent<Transform>();
                _origPos[i] = _meshs[i].localPosition;
            }
        }
        void Start()
        {
        }

        void OnEnable()
        {
            if (_init)
            {
                SoundPlayer.PlayOnceSE("SE_TITLEGATTAI", 1f, 1f);
                _camFx.enabled = true;
                _mat.SetFloat("_Intensity", 0.50f);
                _mat.SetFloat("_Distorce", 1f);
                _mat.SetFloat("_Opacity", 1f);
                StartCoroutine(AnimateLogo());
            }
        }
        void OnDisable()
        {
            _moving = false;
            _init = true;
            if (_camFx != null)
            {
                _camFx.enabled = false;
            }
            for (int i = 0; i < _meshsCount; i++)
            {
                // Puts the pieces back so the next enable starts from the recorded layout,
                // wherever the drift or the explosion left them.
                _meshs[i].localPosition = _origPos[i];
            }
        }

        void Update()
        {
            if (UnityEngine.Input.anyKeyDown && !_moving)
            {
                _moving = true;
                _camFx.enabled = false;
                MoveLogoExplode();
            }
        }

        IEnumerator AnimateLogo()
        {
            StartCoroutine(ShakeLogo());
            yield return new WaitForSeconds(2f);

            StartCoroutine(FadeLogo());
            yield return new WaitForSeconds(6f);

            StartCoroutine(MoveLogo(speed));
        }
        IEnumerator ShakeLogo()
        {
            float strength = 1f;
            for (int i = 0; i < _meshsCount; i++)
            {
                // In DOTween's signature the first argument is the duration, so each shake lasts
                // one second with strength 90, vibrato 5 and randomness 180.
                _meshs[i].DOShakeRotation(strength, 90, 5, 180);
            }
            // The int overload of Random.Range excludes its maximum, so the pause is a whole 2 to
            // 5 seconds.
            yield return new WaitForSeconds(Random.Range(2, 6));

            ShakeSound();

            StartCoroutine(ShakeLogo());
        }
        IEnumerator MoveLogo(int s)
        {
            // s divides the per-frame step. A value of 1 moves a piece a full unit per frame for
            // the short explosion; any other value drifts forever.
            if (s == 1)
            {
                float dur = 0;
                while(dur <0.2f)
                {
                    AnimateMesh(s);
                    dur += Time.deltaTime;
                    yield return null;
                }
                MoveLogoBack();
            }
            else
            {
                while(true)
                {
                    AnimateMesh(s);
                    yield return null;
                }    
            }
        }
        void AnimateMesh(int s)
        {
            for (int i = 0; i < angles.Length; i++)
            {
                // Each frame adds (cos, sin)/s to the position and forces z to 0; for example,
                // angle 90 with s = 500 adds (0, 0.002).
                float angle = angles[i] * Mathf.Deg2Rad;
                Vector3 pos = new Vector3(_meshs[i].transform.localPosition.x + Mathf.Cos(angle) / s, _meshs[i].transform.localPosition.y + Mathf.Sin(angle) / s, 0);
                _meshs[i].transform.localPosition = pos;
            }
        }
        
        IEnumerator FadeLogo()
        {
            SoundPlayer.PlayOnceSE("SE_TITLEBOOOON", 1f, 1f);
            _mat.DOFloat(0f, "_Intensity", 1.5f);
            // Waits until no tween targets the material, which means the 1.5 second fade has
            // finished.
            while (DOTween.IsTweening(_mat))
            {
                yield return null;
            }

            _mat.DOFloat(0.5f, "_Intensity", 1.5f);
            while (DOTween.IsTweening(_mat))
            {
                yield return null;
            }

            yield return new WaitForSeconds(Random.Range(2, 5));
            StartCoroutine(FadeLogo());
        }
        void MoveLogoBack()
        {
            StopAllCoroutines();
            _mat.DOFloat(0f, "_Opacity", 0.5f);
            _mat.DOFloat(0f, "_Intensity", 0.5f);
            _mat.DOFloat(0f, "_Distorce", 0.5f);
            for (int i = 0; i < _meshsCount; i++)
            {
                _meshs[i].DOLocalMove(_origPos[i], 0.5f).SetEase(Ease.OutCubic);
            }
        }
        void MoveLogoExplode()
        {
            SoundPlayer.StopSE("SE_TITLEBOOOON");
            StopAllCoroutines();
            StartCoroutine(MoveLogo(1));
        }

        void ShakeSound()
        {
            if (SoundCoroutine != null)
            {
                StopCoroutine(SoundCoroutine);
            }
            SoundCoroutine = _ShakeSound();
            StartCoroutine(SoundCoroutine);
        }
        IEnumerator _ShakeSound()
        {
            string[] seNames = { "SE_CHEKERS1", "SE_CHEKERS2", "SE_CHEKERS3", "SE_CHEKERS4", "SE_CHEKERS5", "SE_CHEKERS6" };
            // Swaps each slot only with a strictly later one, because Range's upper bound is
            // exclusive, which shuffles the six names before playback.
            for (int i = 0; i < seNames.Length - 1; ++i)
            {
                var j = Random.Range(i + 1, seNames.Length);
                var temp = seNames[j];
                seNames[j] = seNames[i];
                seNames[i] = temp;
            }

            for (int i = 0; i < seNames.Length; i++)
            {
                SoundPlayer.PlayOnceSE(seNames[i], 1f, 1f);
                yield return new WaitForSeconds(0.05f);
            }
        }
    }
}
