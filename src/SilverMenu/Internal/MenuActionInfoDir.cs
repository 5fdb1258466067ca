/*
 * A single blinking direction marker: Show activates it and loops the alpha of its graphics, and
 * Hide deactivates it and reports back through a callback.
 */
using System.Collections;
using UnityEngine;
using SolneVik;
using System;

namespace SilverMenu.Internal
{
    public class MenuActionInfoDir : Common.MonoRectCached
    {
        [SerializeField]
        private UnityEngine.UI.Graphic[] graphicList;

        public void SetPosition(Vector2 pos)
        {
            cRectTransform.anchoredPosition = pos;
        }

        public void Show()
        {
            gameObject.SetActive(true);
            // Starting a coroutine needs the object active in the hierarchy; stopping first
            // replaces any blink already running.
            if (gameObject.activeInHierarchy)
            {
                if (graphicList != null && graphicList.Length > 0)
                {
                    StopAllCoroutines();
                    StartCoroutine(Blink());
                }
            }
        }

        public void Hide(Action onDone)
        {
            gameObject.SetActive(false);
            // onDone runs synchronously right after deactivation, which also stops the blink
            // coroutine.
            onDone();
        }

        /// <summary>
        /// Alpha ping-pongs between 0 and 1, one second each way, from the moment Show starts it;
        /// each graphic keeps the RGB it had at that point. Runs until stopped.
        /// </summary>
        IEnumerator Blink()
        {
            float value = 0;
            float timeCached = Time.time;
            Color[] graphicColors = new Color[graphicList.Length];

            for(int i = 0, count = graphicColors.Length;i < count;++i)
            {
                graphicColors[i] = graphicList[i].color;
            }

            while (true)
            {
                value = Mathf.PingPong(Time.time - timeCached, 1f);
                for (int i = 0, count = graphicColors.Length; i < count;++i)
                {
                    Color graphicColor = graphicColors[i];
                    graphicColor.a = value;
                    graphicList[i].color = graphicColor;
                }
                yield return null;
            }
        }
    }
}
