/*
 * Spins the shine element about z at speed degrees per second. Once layout gives this rectangle a
 * nonzero height, it sets the shine's height to this rectangle's height plus width, so 100 by 50
 * gives 150.
 */
using System.Collections;
using UnityEngine;

namespace TELRIMEX
{
    public class WindowBorderShine : MonoBehaviour
    {
        public RectTransform shine;
        private float _rotD;

        [Range(-250, 250)]public int speed = 100;

        private float _height;

        private RectTransform prt;

        void Start()
        {
            prt = transform.GetComponent<RectTransform>();
            StartCoroutine(WaitForSize());
        }

        void Update()
        {
            _rotD += Time.deltaTime * speed;
            shine.transform.rotation = Quaternion.Euler(0, 0, _rotD);
        }

        IEnumerator WaitForSize()
        {
            while (prt.rect.height == 0)
            {
                yield return null;
            }

            _height = prt.rect.height + prt.rect.width;
            shine.sizeDelta = new Vector2(shine.sizeDelta.x, _height);
        }
    }
}
