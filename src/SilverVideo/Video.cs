/*
 * Loads a movie from the "video/" resources into a window, plays it with its sound track, and
 * tears the display down when it stops. The texture, audio source, coroutines, play time and
 * optional full-screen image are static, so every static call works on one shared video through
 * the instance that Awake set up. LoadB must finish before Play, SetLoopFlag, IsPlay or Stop,
 * because they all use movTexture. Play starts a Watch coroutine that counts play time until the
 * texture stops, then cleans up and runs the callback. LoadB and PlayB hold a ScriptManager block
 * until loading or playback ends.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SilverVideo
{
    public partial class Video : WindowGeneric<Video.WindowType>
    {
        /// <summary>
        /// Type argument that gives the video its own WindowGeneric window and statics, which
        /// Video.WindowType.X names as well.
        /// </summary>
        public abstract class WindowType : WindowGeneric<WindowType>
        {
        }

        /// <summary>
        /// Prefixed to every path by GetFullVideoPath, e.g. "op" becomes "video/op".
        /// </summary>
        const string RESOURCE_FOLDER = "video/";
        static MovieTexture movTexture;
        static Coroutine cOpenVideo;
        static Coroutine cWatch;

        static AudioSource audioSource;
        static float playTime;
        static RawImage fullScreenImage;

        protected override void Awake()
        {
            base.Awake();
            // Static so the static methods can reach it; the load callback sets its clip, so Awake
            // must run before LoadB.
            audioSource = gameObject.AddComponent<AudioSource>();
            window.SetPriority(32);
            window.setFrameType(FilmWindowBase.FrameType.WINDOW_3D);
        }

        public static void LoadB(string videoResourcePath)
        {
            // A full-screen image left from an earlier playback is removed before the new load.
            CleanFullScreen();
            // The returned number is passed back when loading completes, so the callback releases
            // this same block.
            int funcNum = ScriptManager.SetBlock(true);
            window.Active(true);

            // Only the newest load request goes on to assign movTexture and the clip.
            CoroutineStop(cOpenVideo);
            cOpenVideo = CoroutineStart(LoadResource<MovieTexture>(GetFullVideoPath(videoResourcePath),
                (movTex) =>
                {
                    movTexture = movTex;
                    audioSource.clip = movTex.audioClip;
                    // With looping off the texture stops at its end, which is what lets Watch
                    // finish.
                    SetLoopFlag(false);
                    // Sizes the window to the video's pixel size, which Play then copies to the
                    // canvas image.
                    window._SetWH(movTexture.width, movTexture.height, true);
                    ScriptManager.SetBlock(false, funcNum);
                }));
        }

        public static string GetFullVideoPath(string videoResourcePath)
        {
            return RESOURCE_FOLDER + videoResourcePath;
        }

        public static void Play()
        {
            Play(() => { });
        }

        public static void Play(Action callBack)
        {
            // Output goes to the full-screen image only if SetFullScreen created one since the
            // last cleanup.
            if (fullScreenImage)
            {
                fullScreenImage.gameObject.SetActive(true);
                fullScreenImage.texture = movTexture;
            }
            else
            {
                canvasRawImage.texture = movTexture;
                canvasRawImage.rectTransform.sizeDelta = new Vector2(window.GetWidth(), window.GetHeight());
            }

            audioSource.Play();
            // Volume is read from settings on each play, so a changed setting applies to the next
            // playback.
            audioSource.volume = SilverSettings.PropSound.GetValue();

            movTexture.Play();
            // Restarts the count that GetCurrentFrame converts to frames.
            playTime = 0;
            // This watcher is stored in cWatch, so only one watcher advances the play time.
            CoroutineStop(cWatch);
            cWatch = CoroutineStart(Watch(callBack));
        }

        public static void PlayB()
        {
            int funcNum = ScriptManager.SetBlock(true);
            Play();

            CoroutineStop(cWatch);
            // Any earlier watcher, including the one Play just started, is stopped, and the block
            // is released only when this playback ends.
            cWatch = CoroutineStart(Watch(() =>
            {
                ScriptManager.SetBlock(false, funcNum);
            }));
        }

        public static void SetFullScreen(int mode)
        {
            // The image is parented under SystemWindowManager and moved to the last sibling so it
            // draws over its siblings.
            GameObject g = new GameObject(typeof(Video).ToString() + "fullScreen");
            fullScreenImage = g.AddComponent<RawImageBlack>();
            RectTransform rt = fullScreenImage.rectTransform;
            SystemWindowManager.AddChild((rt));
            rt.sizeDelta = new Vector2(1920, 1440);
            fullScreenImage.rectTransform.SetAsLastSibling();
        }

        /// <summary>
        /// Runs once per frame while the texture plays, adding elapsed seconds; afterwards it stops
        /// audio and texture, clears both display targets and runs the callback, so each
        /// full-screen playback needs a new SetFullScreen.
        /// </summary>
        static IEnumerator Watch(Action onPlayFinished)
        {
            while (movTexture.isPlaying)
            {
                playTime += Time.deltaTime;
                yield return null;
            }

            audioSource.Stop();
            movTexture.Stop();
            canvasRawImage.texture = null;
            CleanFullScreen();
            onPlayFinished();
        }

        public static bool IsPlay()
        {
            // Reflects only the texture's state, not the audio source.
            if (movTexture.isPlaying) return true;
            return false;
        }

        public static int GetCurrentFrame()
        {
            Debug.Log("time:" + (int)(playTime * 60));
            // Converts seconds to a 60-per-second frame count, truncated: 2.5 s gives 150.
            return (int)(playTime * 60);
        }

        public static void SetLoopFlag(bool value)
        {
            // Texture and audio are kept in step so the sound loops with the picture.
            movTexture.loop = value;
            audioSource.loop = value;
        }

        public static void Stop()
        {
            // Once the texture is no longer playing, a running Watch ends on its next frame and
            // still runs its cleanup and callback.
            movTexture.Stop();
            audioSource.Stop();
        }

        static void CleanFullScreen()
        {
            if (fullScreenImage)
            {
                Destroy(fullScreenImage.gameObject);
            }
        }

        public static void Unload()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Static state is cleared so a later Video instance does not use objects owned by this
            // destroyed one.
            fullScreenImage = null;
            movTexture = null;
            cOpenVideo = null;
            cWatch = null;
            audioSource = null;
            playTime = 0;
            CleanFullScreen();
        }
    }
}
