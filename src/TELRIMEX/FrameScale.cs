/*
 * Grows the object from zero to its set scale over openSpeed seconds when it starts, using
 * DOTween.
 */
using DG.Tweening;
using UnityEngine;

namespace TELRIMEX
{
    public class FrameScale : MonoBehaviour
    {
        [Header("Frame Start Animation")]
        [Range(0, 1)] public float openSpeed;

        void Awake() => DOTween.Init();

        void Start() => transform.DOScale(0f, openSpeed).From();
    }
}
