/*
 * Builds and animates a row of diagonal background blocks tinted with the stage color. The first
 * DiagonalAnim call creates the blocks and starts an endless scroll coroutine. Each call,
 * including the first, grows the height of the next block in turn. While enabled it listens to
 * ColorManager's change event, and SetColor does nothing until the blocks exist because their
 * count is still zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace TELRIMEX
{
    public class DiagonalBGScript : MonoBehaviour,SetColor
    {
        public GameObject diagonalBlock;
        int numberOfDiagonalBlocks;
        GameObject[] lines;
        RectTransform[] rt;
        RawImage[] color;
        RectFrame[] rf;
        Rect diagonalRectOrigin;
        float[] maxVolume;
        float[] resetTime;
        int pushSpectrum = 0;
        bool createBlock = false;

        //更新
        void OnEnable()
        {
            ColorManager.SendChangeColor += SetColor;
        }

        //破棄
        void OnDisable()
        {
            ColorManager.SendChangeColor -= SetColor;
        }

        public void DiagonalAnim()
        {
            //ブロック生成
            if (!createBlock)
            {
                // The flag makes creation happen once. The count is the reference width over 100,
                // plus 4: a width of 1920 gives 19 + 4 = 23 blocks spaced 100 units apart.
                createBlock = true;
                //生成するブロック数を計算
                numberOfDiagonalBlocks = (int)Mathf.Floor(CanvasScript.Canvas.referenceResolution.x / 100) + 4;
                //各データを生成したブロック数に伴って生成
                lines = new GameObject[numberOfDiagonalBlocks];
                rt = new RectTransform[numberOfDiagonalBlocks];
                color = new RawImage[numberOfDiagonalBlocks];
                rf = new RectFrame[numberOfDiagonalBlocks];

                resetTime = new float[numberOfDiagonalBlocks];
                maxVolume = new float[numberOfDiagonalBlocks];
                for (int i = 0; i < numberOfDiagonalBlocks; i++)
                {
                    resetTime[i] = 0;
                    maxVolume[i] = 0;
                    Vector3 pos = new Vector3(i * 100, 0);
                    GameObject g = Instantiate(diagonalBlock, pos, Quaternion.identity);
                    lines[i] = g;
                    rt[i] = g.GetComponent<RectTransform>();
                    // Child index 1 must hold the RawImage that takes the tint; the RectFrame sits
                    // on the block root.
                    color[i] = g.transform.GetChild(1).GetComponent<RawImage>();
                    rf[i] = g.transform.GetComponent<RectFrame>();
                    // With false, the block keeps its local values, so the x of i*100 becomes its
                    // offset under the template's parent.
                    g.transform.SetParent(diagonalBlock.transform.parent, false);
                }
                diagonalRectOrigin = color[0].uvRect;
                StartCoroutine(AnimateDiagonalBlocks());
                SetColor();
            }
            // pushSpectrum picks the block to grow and wraps to 0 after the last index, so the
            // blocks grow round-robin.
            StartCoroutine(PushSpectrum(pushSpectrum));
            pushSpectrum++;
            if (pushSpectrum >= numberOfDiagonalBlocks)
            {
                pushSpectrum = 0;
            }
        }
        IEnumerator AnimateDiagonalBlocks()
        {
            while (true)
            {
                for (int i = 0; i < numberOfDiagonalBlocks; i++)
                {
                    // Each frame adds a fixed 0.002 world units to x, not scaled by frame time. A
                    // block whose anchored x passes the reference width plus 245.5 jumps back to
                    // -100 and re-enters from the left.
                    rt[i].position = new Vector3(rt[i].position.x + 0.002f, rt[i].position.y, rt[i].position.z);
                    if (rt[i].anchoredPosition.x > CanvasScript.Canvas.referenceResolution.x +245.5f)
                    {
                        rt[i].anchoredPosition = new Vector2(-100, rt[i].anchoredPosition.y);
                    }
                }
                yield return null;
            }
        }
        IEnumerator PushSpectrum(int spectrumNo)
        {
            float tmp = 0f;
            float animTime = 0.5f;
            Vector2 size = rt[spectrumNo].sizeDelta;

            //新しいスペクトラムブロックを伸ばします。
            while (tmp < animTime)
            {
                // Height rises linearly from 100 to 250 over half a second; halfway, at tmp 0.25,
                // it is 175.
                size.y = 100 + 150 * (tmp / animTime);
                rt[spectrumNo].sizeDelta = size;
                yield return null;
                tmp += Time.deltaTime;
            }
            // The end value is set after the loop because tmp on the last frame stays below
            // animTime.
            size.y = 100 + 150;
            rt[spectrumNo].sizeDelta = size;
            yield break;
        }
        

        public void SetColor()
        {
            for (int i = 0; i < numberOfDiagonalBlocks;i++) {
                color[i].color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, color[i].color.a);
                rf[i].color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, color[i].color.a);
            }
        }
    }
}
