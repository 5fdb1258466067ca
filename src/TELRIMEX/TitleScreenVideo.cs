/*
 * Plays an intro movie on a RawImageBlack, then switches to a looping movie and enables
 * GlitchEffectEddit. Disabling the object stops the coroutine and clears the screen's texture and
 * material, so if it is disabled mid-intro the loop never starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace TELRIMEX {
    [RequireComponent(typeof(AudioSource))]
    public class TitleScreenVideo : MonoBehaviour {

        public MovieTexture movieStart;
        public MovieTexture movieLoop;
        public Image snapShot;

        private RawImageBlack videoScreen;
        private AudioSource audio;
        // Use this for initialization
        void Awake() {
            videoScreen = GetComponent<RawImageBlack>();
            audio = GetComponent<AudioSource>();
        }

        void OnDisable() {
            Debug.Log("Disable");
            StopAllCoroutines();
            if (videoScreen.material != null) {
                videoScreen.material = null;
            }
            videoScreen.texture = null;
        }

        public void PlayTittle() {
            StartCoroutine(PlayStartVideo(() => {
                videoScreen.texture = movieLoop;
                audio.clip = movieLoop.audioClip;
                movieLoop.loop = true;
                movieLoop.Play();
                audio.Stop();
                GetComponent<GlitchEffectEddit>().enabled = true;
            }));

        }

        private IEnumerator PlayStartVideo(Action onFinish) {
            videoScreen.texture = movieStart;
            // White colour so the movie frames show untinted.
            videoScreen.color = Color.white;
            movieStart.Play();

            // Polls isPlaying once per frame; the callback runs on the first frame after the intro
            // reports it has stopped.
            while (movieStart.isPlaying)
                yield return null;
            movieStart.Stop();

            onFinish();
            yield break;
        }
    }
}
