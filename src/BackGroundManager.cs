/*
 * Keeps one background manager per scene and reaches it through a static instance set in Awake, so
 * the static helpers only work after that. Each frame it compares the UI-style setting with the
 * mode it last applied. On a switch to the old style it tints the base image by chapter and hides
 * both effect objects. On a switch back it shows them again. The static helpers expose the
 * background parent and drive an overlay image's color, including a coroutine fade from clear
 * black to opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackGroundManager : MonoBehaviour {

    /// <summary>
    /// Every static method dereferences this, so calling one before any instance has woken throws.
    /// </summary>
    public static BackGroundManager Instance = null;

    [SerializeField] private Transform parentTrans = null;
    [SerializeField] Image backGroundBase = null;
    [SerializeField] Image backColor = null;
    [SerializeField] GameObject BGFX = null;
    [SerializeField] GameObject BGSOUNDFX = null;

    /// <summary>
    /// Records the mode last applied, so Update acts only when the setting changes.
    /// </summary>
    public bool newUI = true;

    private void Awake() {
        Instance = this;
    }

    private void Update() {
        if (newUI && !SilverSettings.PropUI.IsNew()) {
            switch (SystemManager.GetChapter()) {
                //  T
                case SystemManager.Chapter.T00_Lunatic:
                    backGroundBase.color = new Color(0, 0, 0, 1);
                    break;
                case SystemManager.Chapter.T01_Decoyman:
                    backGroundBase.color = new Color(0, 0, 0.0625f, 1);
                    break;
                case SystemManager.Chapter.T02_Spectoram:
                    backGroundBase.color = new Color(0.53125f, 0.46875f, 0, 1);
                    break;
                case SystemManager.Chapter.T03_Parade:
                    backGroundBase.color = new Color(0.5f, 0.5f, 0.5f, 1);
                    break;
                case SystemManager.Chapter.T04_Kamuidrome:
                    backGroundBase.color = new Color(0, 0.0625f, 0, 1);
                    break;
                case SystemManager.Chapter.T05_Lifecut:
                    backGroundBase.color = new Color(0, 0, 0.0625f, 1);
                    break;
                case SystemManager.Chapter.T06_Danwa:
                    backGroundBase.color = new Color(0, 0, 0, 1);
                    break;
                //  P
                case SystemManager.Chapter.P01_RDE:
                    backGroundBase.color = new Color(0, 0, 0.0625f, 1);
                    break;
                case SystemManager.Chapter.P02_RSP:
                    backGroundBase.color = new Color(0.53125f, 0.46875f, 0, 1);
                    break;
                case SystemManager.Chapter.P03_RPA:
                    backGroundBase.color = new Color(0.5f, 0.5f, 0.5f, 1);
                    break;
                case SystemManager.Chapter.P04_RKA:
                    backGroundBase.color = new Color(0, 0.0625f, 0, 1);
                    break;
                case SystemManager.Chapter.P05_RLI:
                    backGroundBase.color = new Color(0, 0, 0, 1);
                    break;
                // This returns before newUI flips, so an unlisted chapter keeps the effects on and
                // is checked again next frame.
                default: return;
            }
            // Set only after a color is chosen, so the switch runs once per change.
            newUI = false;
            BGFX.SetActive(false);
            BGSOUNDFX.SetActive(false);

        } else if (!newUI && SilverSettings.PropUI.IsNew()) {
            newUI = true;
            BGFX.SetActive(true);
            BGSOUNDFX.SetActive(true);
        }
    }

    //		BackGround用Parentを取得
    public static Transform GetParentTrans() {
        return Instance.parentTrans;
    }

    public static void SetColor(Color _color) {
        Instance.backColor.color = _color;
    }

    public static void SetAlpha(float _alpha) {
        // Keeps the current RGB and replaces only alpha.
        Instance.backColor.color = new Color(Instance.backColor.color.r, Instance.backColor.color.g, Instance.backColor.color.b, _alpha);
    }

    public static void FadeOut(float timeMax) {
        Instance.StartCoroutine(Instance._FadeOut(timeMax));
    }

    /// <summary>
    /// Example: timeMax 2 with steady 0.5 s frames gives alphas 0, 0.25, 0.5, 0.75, then 1. If
    /// timeMax is 0 or less, the loop is skipped.
    /// </summary>
    public IEnumerator _FadeOut(float timeMax) {
        float time;
        SetColor(new Color(0, 0, 0, 0));

        for (time = 0; time < timeMax; time += Time.deltaTime) {
            SetAlpha(time / timeMax);
            yield return null;
        }
        // The loop stops before time reaches timeMax, so this makes the overlay fully opaque.
        SetAlpha(1);
    }
}
