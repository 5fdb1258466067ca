/*
 * Drives the save screen's switch graphics: a section switch, a language switch and one switch per
 * chapter in switchChapterList. Each switch Transform is expected to hold a mask at child 0, moved
 * in Y with a bouncing DOTween, and two lamp holders at children 1 and 2 whose first child is an
 * Image that gets recoloured. SwitchMenu and Reset stop any pending coroutine first, so only the
 * latest request applies; tweens DOTween has already started keep running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;


namespace TELRIMEX {
    public class SaveGameLightManager : MonoBehaviour {

        /// <summary>
        /// Pairs a chapter value with the switch Transform that shows it.
        /// </summary>
        [Serializable]
        private class SwitchChapter {
            public SystemManager.Chapter chapter;
            public Transform go;
        }

        [SerializeField]
        private Transform switchSection;

        [SerializeField]
        private Transform switchLanguage;

        [SerializeField]
        private SwitchChapter[] switchChapterList;

        private bool _setOn = false;
        /// <summary>
        /// Mask Y targets for on and off; the reset methods use 0, the middle position.
        /// </summary>
        private float _offsetOn = 15f;
        private float _offsetOff = -15f;
        private float speed = 0.5f;

        /// <summary>
        /// Muestra el chapter y el lenguage seleccionado;
        /// setOn = true muestra el chapter
        /// setOn = false muestra el siguiente chapter
        /// </summary>
        public void SwitchMenu(SystemManager.Chapter chapter, SystemManager.Language lang, bool setOn) {
            StopAllCoroutines();
            StartCoroutine(_SwitchMenu(chapter, lang, setOn));
        }
        /// <summary>
        /// Resetea todos los switch 
        /// </summary>
        public void Reset() {
            StopAllCoroutines();
            ResetSwitch(switchSection);
            ResetSwitch(switchLanguage);
            ResetAll();
        }

        /// <summary>
        /// Resetea los switch de section y lenguage
        /// </summary>
        private void ResetSwitch(Transform switchObj) {
            RectTransform rmask = switchObj.GetChild(0).GetComponent<RectTransform>();
            rmask.DOAnchorPosY(0f, speed).SetEase(Ease.OutBounce);
            // Section and language lamps return to opaque black, whereas chapter lamps become
            // fully transparent.
            switchObj.GetChild(2).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            switchObj.GetChild(1).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
        }

        /// <summary>
        /// Resetea todos los Switch de la lista
        /// </summary>
        private void ResetAll() {
            for (int i = 0; i < switchChapterList.Length; i++) {
                RectTransform rmask = switchChapterList[i].go.GetChild(0).gameObject.GetComponent<RectTransform>();
                rmask.DOAnchorPosY(0f, speed).SetEase(Ease.OutBounce);
                switchChapterList[i].go.GetChild(1).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                switchChapterList[i].go.GetChild(2).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Muestra el chapter y el lenguage seleccionado;
        /// setOn = true muestra el chapter
        /// setOn = false muestra el siguiente chapter
        /// </summary>
        private IEnumerator _SwitchMenu(SystemManager.Chapter chapter, SystemManager.Language lang, bool setOn) {
            // Chapter switches are reset first, and waiting speed seconds lets those 0.5 second
            // tweens finish before the new moves start.
            ResetAll();
            yield return new WaitForSeconds(speed);

            // Any chapter value below zero turns the section switch on; zero or above turns it
            // off.
            if (chapter < 0) {
                MoveSwitch(switchSection, speed, true);
            }
            else {
                MoveSwitch(switchSection, speed, false);
            }
            //De todos los switch, busca el seleccionado y lo anima
            MoveSwitch(Array.Find<SwitchChapter>(switchChapterList, (obj) => {
                if (obj.chapter == chapter) {
                    return true;
                }
                return false;
            }).go, speed, setOn);


            // ENGLISH turns the language switch off; every other language turns it on.
            switch (lang) {
            case SystemManager.Language.ENGLISH:
                MoveSwitch(switchLanguage, speed, false);
                break;
            default:
                MoveSwitch(switchLanguage, speed, true);
                break;
            }
        }


        /// <summary>
        /// Mueve el switch seleccionado
        /// </summary>
        private void MoveSwitch(Transform switchObj, float speed, bool setOn) {
            RectTransform rmask = switchObj.GetChild(0).GetComponent<RectTransform>();
            // On: mask up to +15, lamp under child 1 red and lamp under child 2 black.
            if (setOn) {
                rmask.DOAnchorPosY(_offsetOn, speed).SetEase(Ease.OutBounce);
                switchObj.GetChild(1).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 0f, 0f, 1f);
                switchObj.GetChild(2).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            }
            else {
                // Off: mask down to -15, lamp under child 2 yellow-green and lamp under child 1
                // black.
                rmask.DOAnchorPosY(_offsetOff, speed).SetEase(Ease.OutBounce);
                switchObj.GetChild(2).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.5f, 1f, 0f, 1f);
                switchObj.GetChild(1).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            }
        }

    }
}
