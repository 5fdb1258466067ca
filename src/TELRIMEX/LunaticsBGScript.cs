/*
 * Fades two materials' tint alpha toward each value divided by the largest value seen so far; with
 * a maximum of 200, a value of 50 tweens alpha to 0.25 over one second.
 */
using DG.Tweening;
using UnityEngine;

namespace TELRIMEX
{
    public class LunaticsBGScript : MonoBehaviour
    {
        [SerializeField]
        Material _mat1;
        [SerializeField]
        Material _mat2;
        int _maxByte = 0;
        public int _numberOfSquare;


        public void MaterialAlpha(byte g)
        {
            int tmp = System.Convert.ToInt32(g);
            if (tmp > _maxByte)
            {
                _maxByte = tmp;
            }
            float a = _maxByte > 0 ? (float)tmp / (float)_maxByte : 0f;
            _mat1.DOColor(new Color(1, 1, 1, a), "_TintColor", 1);
            _mat2.DOColor(new Color(1, 1, 1, a), "_TintColor", 1);
        }


    }
}
