/*
 * Animates a set of UI Images that each show one sprite from the sprites array and can follow a
 * keyframe animation. The arrays rects, isFade, adjPos and isFixSize run parallel to objects and
 * are indexed by the same object number, so objects must be filled in the inspector before Awake
 * builds them. Callers choose an animation with SetAnimationNo, shift it with SetXY, and fade an
 * object by setting a target with SetFadeColor and then calling StartFade. Update advances each
 * running animation at 60 keyframe units per second and applies the current keyframe's sprite and
 * position, passing positions through SilverCalc.AdjustX and AdjustY.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VisualScene : MonoBehaviour
{
    // Unityエディタで変更可能
    [SerializeField]
    private Sprite[] sprites; // 1つのまとまった絵のもと
    [SerializeField]
    private VSceneObjectData[] objects; // 描画する絵
    [SerializeField]
    private VSceneAnimationData[] animations; // アニメーションタイプ

    private RectTransform[] rects; // 各図含む座標データ
    private bool[] isFade; // フェード処理を行うかどうか
    private Vector2[] adjPos; // 位置のアジャスト
    private bool[] isFixSize; // 大きさを固定するかどうか


    void Awake()
    {
        // All per-object arrays take their length from objects, so they stay aligned with it.
        rects = new RectTransform[objects.Length];

        isFade = new bool[objects.Length];
        adjPos = new Vector2[objects.Length];
        isFixSize = new bool[objects.Length];

        for (int i = 0; i < objects.Length; ++i)
        {
            // An animNo or textureNo of -1 means none; SetTexture(i, 0) then shows sprite 0, so
            // sprites must not be empty.
            objects[i].animNo = -1;
            objects[i].frameTime = 0;
            objects[i].textureNo = -1;
            objects[i].keyFrameNo = 0;
            rects[i] = objects[i].image.gameObject.GetComponent<RectTransform>();
            objects[i].color = new Color(1, 1, 1, 1);
            SetColor(i, objects[i].color);
            objects[i].fadeColor = new Color(1, 1, 1, 1);
            SetTexture(i, 0);
            SetXY(0, 0, 0);
        }

        // Starting at 1 leaves only the first object visible after setup.
        for(int i = 1; i < objects.Length; i++)
        {
            objects[i].image.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        for (int i = 0; i < objects.Length; ++i)
        {
            // Only objects with a running animation are touched; others keep what SetXY and
            // SetTexture last gave them.
            if (objects[i].animNo != -1)
            {
                VSceneAnimationData anims = animations[objects[i].animNo];

                // keyFrameNo番目の情報で更新
                VisualScene.VSceneFrameData frameData = anims.frameData[objects[i].keyFrameNo];

                if (objects[i].textureNo != frameData.textureNo)
                {
                    // The sprite changes only when the keyframe asks for a different one, and its
                    // size is reset to the sprite unless SetFixSize pinned it.
                    SetTexture(i, frameData.textureNo, !isFixSize[i]);
                }
                // Adds the SetXY offset and negates y, e.g. keyframe posY 100 with offset 20
                // becomes -120.
                SetXY(i, frameData.posX + (int)adjPos[i].x, -(frameData.posY + (int)adjPos[i].y));

                // At 60 fps this adds 1 per frame, so a keyframe with frame 30 lasts about half a
                // second.
                objects[i].frameTime += Time.deltaTime * 60.0f;

                if (objects[i].frameTime >= frameData.frame)
                {
                    // Any overshoot past the keyframe length is discarded rather than carried into
                    // the next keyframe.
                    objects[i].frameTime = 0;

                    objects[i].keyFrameNo++;

                    // After the last keyframe a repeating animation wraps to keyframe 0; otherwise
                    // animNo becomes -1 and the object keeps its final sprite and position.
                    if (objects[i].keyFrameNo >= anims.frameData.Length)
                    {
                        if (objects[i].repeat)
                        {
                            objects[i].keyFrameNo = 0;
                            objects[i].frameTime = 0;
                        }
                        else
                        {
                            objects[i].animNo = -1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passing -1 hides the object; any other value shows sprites[textureNo], sized to its texture
    /// rect when resize is true.
    /// </summary>
    private void SetTexture(int objNo, int textureNo, bool resize = true)
    {
        objects[objNo].textureNo = textureNo;
        if (textureNo == -1)
        {
            objects[objNo].image.gameObject.SetActive(false);
            return;
        }
        objects[objNo].image.gameObject.SetActive(true);
        objects[objNo].image.sprite = sprites[textureNo];
        if (resize) rects[objNo].sizeDelta = new Vector2(sprites[textureNo].textureRect.width, sprites[textureNo].textureRect.height);
    }

    private void SetXY(int objNo, int posX, int posY)
    {
        rects[objNo].anchoredPosition = new Vector2(SilverCalc.AdjustX(posX, true), SilverCalc.AdjustY(posY, true));
    }

    /// <summary>
    /// The offset is stored for Update to add each frame; only a non-animating object moves at
    /// once, with its values truncated to int, e.g. 10.7 becomes 10.
    /// </summary>
    public void SetXY(int objNo, float posX, float posY)
    {
        adjPos[objNo] = new Vector2(posX, posY);
        if (objects[objNo].animNo == -1)
        {
            SetXY(objNo, (int)posX, -(int)posY);
        }
    }

    public void SetScale(int objNo, float x, float y)
    {
        rects[objNo].localScale = new Vector2(x, y);
    }

    /// <summary>
    /// Update then leaves this size alone when the sprite changes; the fallback in SetAnimationNo
    /// still resizes.
    /// </summary>
    public void SetFixSize(int objNo, float w, float h)
    {
        rects[objNo].sizeDelta = new Vector2(w, h);
        isFixSize[objNo] = true;
    }

    /// <summary>
    /// -1 stops and hides the object; with no animations defined, animNo is used directly as a
    /// sprite index; otherwise the animation starts at keyframe 0 and shows on the next Update.
    /// </summary>
    public void SetAnimationNo(int objNo, int animNo)
    {
        if (animNo == -1)
        {
            objects[objNo].animNo = -1;
            SetTexture(objNo, -1);
            return;
        }
        if (animations.Length == 0)
        {
            Debug.LogWarning("Animation is not found. Set Texture Auto.");
            SetTexture(objNo, animNo);
            return;
        }
        if (animNo >= animations.Length)
        {
            Debug.LogError("AnimLength < SetAnimNo");
            return;
        }

        objects[objNo].animNo = animNo;
        objects[objNo].frameTime = 0;
        objects[objNo].keyFrameNo = 0;
    }

    /// <summary>
    /// Jumps to the keyframe and restarts its timer; its sprite and position apply on the next
    /// Update.
    /// </summary>
    public void SetKeyFrame(int objNo, int _keyFrameNo)
    {
        objects[objNo].frameTime = 0;
        objects[objNo].keyFrameNo = _keyFrameNo;
    }

    public void SetColor(int objNo, Color color)
    {
        objects[objNo].color = color;
        objects[objNo].image.color = color;
    }

    public void SetFadeColor(int objNo, Color color)
    {
        // Stores the target only; nothing changes until StartFade.
        objects[objNo].fadeColor = color;
    }

    public void SetRepeat(int objNo, bool flag)
    {
        objects[objNo].repeat = flag;
    }

    public Image GetImage(int objNo)
    {
        return objects[objNo].image;
    }

    public Sprite GetSprite(int textureNo)
    {
        return sprites[textureNo];
    }

    /// <summary>
    /// isFade stays true until the Fade coroutine reaches its target color.
    /// </summary>
    public void StartFade(int objNo, int speed)
    {
        isFade[objNo] = true;
        StartCoroutine(Fade(objNo, speed));
    }

    /// <summary>
    /// Moves the color linearly toward fadeColor over 128 times the largest channel difference
    /// divided by 60 times speed, in seconds; fading alpha from 1 to 0 at speed 4 takes 128 / 240,
    /// about 0.53 s.
    /// </summary>
    IEnumerator Fade(int objNo, int speed)
    {
        // Start and target are copied once, so later color changes do not move the interpolation
        // bounds.
        Color c_ = new Color(objects[objNo].color.r, objects[objNo].color.g, objects[objNo].color.b, objects[objNo].color.a);
        Color target = new Color(objects[objNo].fadeColor.r, objects[objNo].fadeColor.g, objects[objNo].fadeColor.b, objects[objNo].fadeColor.a);
        Image _image = GetImage(objNo);
        //フェードの距離
        float differenceR = Mathf.Abs(c_.r - target.r);
        float differenceG = Mathf.Abs(c_.g - target.g);
        float differenceB = Mathf.Abs(c_.b - target.b);
        float differenceA = Mathf.Abs(c_.a - target.a);
        float maxDifferece = Mathf.Max(differenceR, differenceG, differenceB, differenceA);

        float time = 0.0f;

        //フェードにかかる時間
        float duration = (float)(128f * maxDifferece / (60f * speed));
        // With no channel difference the duration is 0 and the loop is skipped.
        while (time < duration)
        {
            objects[objNo].color = new Color(c_.r + (target.r - c_.r) * time / duration
                                        , c_.g + (target.g - c_.g) * time / duration
                                        , c_.b + (target.b - c_.b) * time / duration
                                        , c_.a + (target.a - c_.a) * time / duration);

            _image.color = objects[objNo].color;

            yield return null;
            // Time advances after the yield, so the first frame shows the starting color.
            time += Time.deltaTime;
        }

        // The exact target is set at the end, since the loop stops before time reaches duration.
        objects[objNo].color = new Color(target.r, target.g, target.b, objects[objNo].fadeColor.a);
        _image.color = objects[objNo].color;
        isFade[objNo] = false;
    }

    public GameObject GetGameObject(int objNo)
    {
        return objects[objNo].image.gameObject;
    }
    public bool IsFade(int objNo)
    {
        return isFade[objNo];
    }

    // アニメーションデータ
    [Serializable]
    public struct VSceneAnimationData
    {
        public VSceneFrameData[] frameData; // アニメーションの各キーフレーム
    }
    [Serializable]
    public struct VSceneFrameData
    {
        /// <summary>
        /// Compared against frameTime, which Update advances by 60 per second.
        /// </summary>
        public int frame; // 何フレームかかるか
        public int textureNo; // テクスチャ番号
        /// <summary>
        /// posY is negated in Update, so a larger value places the object lower.
        /// </summary>
        public int posX, posY; // 座標
    }
    [Serializable]
    public struct VSceneObjectData
    {
        public Image image; // 描画する絵
        public int animNo; // 現在のアニメーション番号
        public int textureNo; // 現在のテクスチャ番号
        public float frameTime; // フレームの進み具合
        public int keyFrameNo; // アニメーションの現在のキーフレーム番号
        public bool repeat; // アニメーションのリピート
        public Color color; // 色
        public Color fadeColor; // フェード先の色
    }
}
