/*
 * Wraps one FilmWindowBase for each closed type T behind static calls, so scripts can place, size,
 * open, close, move, resize and fade a film window without holding a reference to it. The subclass
 * component's Awake builds the window and parents it under this object. It also adds a disabled
 * full-canvas RawImageBlack as the window's first child. Awake then stores the window, that image
 * and this instance in static fields, which the window calls read, so they can only run between
 * Awake and OnDestroy. Animated operations start the window's own coroutines with
 * SilverCalc-adjusted values, and the Open and Close variants first call the virtual OnOpen or
 * OnClose hooks.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Common {
    /// <summary>
    /// Static fields of a generic class are separate for each T, so each subclass that closes T
    /// differently gets its own window; two components with the same T share these fields, and the
    /// last one to wake replaces them.
    /// </summary>
    public class WindowGeneric<T> : MonoBehaviour {
        /// <summary>
        /// Runs every window coroutine; Awake sets it to the window itself.
        /// </summary>
        protected static MonoBehaviour coroutineOperator = null;
        protected static FilmWindowBase window = null;
        protected static RawImage canvasRawImage = null;
        /// <summary>
        /// Lets the static Open and Close calls reach the virtual OnOpen and OnClose hooks.
        /// </summary>
        protected static WindowGeneric<T> instance = null;

        public WindowGeneric () { }

        // The open/close styles under the name SpeScript.Cutscenes gives them (FilmWindowBase.OPCL's).
        public static class OPCL {
            public const FilmWindowBase.OPCL WINOPCL_DO_UC = FilmWindowBase.OPCL.WINOPCL_DO_UC;
            public const FilmWindowBase.OPCL WINOPCL_DEFAULT_ID = FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID;
        }

        protected virtual void Awake () {
            //create window
            WindowGeneric<T>.window = FilmWindowBase.BuildInstance ();
            // Passing false as worldPositionStays keeps the window's local layout instead of
            // preserving its world position when it is reparented.
            WindowGeneric<T>.window.transform.SetParent (this.transform, false);
            WindowGeneric<T>.coroutineOperator = window;

            // The image's GameObject is named after the runtime subclass type; it stays disabled
            // until OnOpen enables it.
            WindowGeneric<T>.canvasRawImage = new GameObject (this.GetType ().ToString ()).AddComponent<RawImageBlack> ();
            WindowGeneric<T>.canvasRawImage.enabled = false;
            RectTransform trans = canvasRawImage.rectTransform;
            WindowGeneric<T>.window.AddChild (trans);
            // The image covers 1920 by 1440 units and is made the first child, so it is drawn
            // behind the window's other children.
            trans.sizeDelta = new Vector2 (1920, 1440);
            trans.SetAsFirstSibling ();

            // Set last, after the window and image exist; the static Open and Close calls reach
            // the hooks through this field.
            WindowGeneric<T>.instance = this;
        }

        /// <summary>
        /// SetXY, SetUR, SetDL and SetDR differ only in the corner passed to _SetBasePos before the
        /// same SilverCalc-adjusted coordinates are applied.
        /// </summary>
        public static void SetXY (int x, int y) {
            WindowGeneric<T>.window._SetBasePos (FilmWindowBase.BASE_POS.BASE_POS_UL);
            WindowGeneric<T>.window._SetXY (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true));
        }

        public static void SetUR (int x, int y) {
            WindowGeneric<T>.window._SetBasePos (FilmWindowBase.BASE_POS.BASE_POS_UR);
            WindowGeneric<T>.window._SetXY (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true));
        }

        public static void SetDL (int x, int y) {
            WindowGeneric<T>.window._SetBasePos (FilmWindowBase.BASE_POS.BASE_POS_DL);
            WindowGeneric<T>.window._SetXY (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true));
        }

        public static void SetDR (int x, int y) {
            WindowGeneric<T>.window._SetBasePos (FilmWindowBase.BASE_POS.BASE_POS_DR);
            WindowGeneric<T>.window._SetXY (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true));
        }

        /// <summary>
        /// Integer sizes go through SilverCalc, while the float overload below passes its values
        /// unchanged; integer arguments pick this overload.
        /// </summary>
        public static void SetWH (int w, int h) {
            WindowGeneric<T>.window._SetWH (SilverCalc.AdjustW (w), SilverCalc.AdjustH (h));
        }

        public static void SetWH (float w, float h) {
            WindowGeneric<T>.window._SetWH (w, h);
        }

        /// <summary>
        /// The hook runs before the open coroutine starts, so the base OnOpen shows the background
        /// image as the animation begins.
        /// </summary>
        public static void Open () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnOpen ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._Open ());
        }

        /// <summary>
        /// Returns null at once while _OpenB keeps running, so the caller does not wait for it and
        /// the return value carries nothing.
        /// </summary>
        public static object OpenB () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnOpen ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._OpenB ());
            return null;
        }

        public static void OpenIM () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnOpen ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._OpenIM ());
        }

        protected virtual void OnOpen () {
            WindowGeneric<T>.canvasRawImage.enabled = true;
        }

        /// <summary>
        /// Close calls Active(true) before starting its coroutine, as every call here that starts a
        /// window coroutine does; Unity does not start a coroutine on an inactive object.
        /// </summary>
        public static void Close () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnClose ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._Close ());
        }

        public static object CloseB () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnClose ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._CloseB ());
            return null;
        }

        public static void CloseIM () {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.instance.OnClose ();
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._CloseIM ());
        }

        /// <summary>
        /// The base hook does nothing, so the background image enabled by OnOpen stays enabled
        /// after closing unless a subclass turns it off.
        /// </summary>
        protected virtual void OnClose () { }

        /// <summary>
        /// The window by the name a chapter gives it (Parade's 3D view is "3D_PAR").
        /// </summary>
        public static bool IsOpen (string name) {
            // The name argument is not read; the result is whether this T's window reports
            // WINDOW_OPENED, and any other state gives false.
            return WindowGeneric<T>.window.GetState () == FilmWindowBase.State.WINDOW_OPENED;
        }

        /// <summary>
        /// The name is not read; this closes this T's window exactly like Close().
        /// </summary>
        public static void Close (string name) {
            Close ();
        }

        public static void CloseB (string name) {
            CloseB ();
        }

        /// <summary>
        /// Move and MoveB animate to SilverCalc-adjusted coordinates, and Size and SizeB to
        /// adjusted sizes; none of them calls OnOpen or OnClose.
        /// </summary>
        public static void Move (int x, int y) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._Move (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true)));
        }
        public static void MoveB (int x, int y) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._MoveB (SilverCalc.AdjustX (x, true), SilverCalc.AdjustY (y, true)));
        }

        public static void Size (int w, int h) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._Size (SilverCalc.AdjustW (w), SilverCalc.AdjustH (h)));
        }

        public static void SizeB (int w, int h) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window._SizeB (SilverCalc.AdjustW (w), SilverCalc.AdjustH (h)));
        }

        public static object FadeOut (int frame) {
            WindowGeneric<T>.window.Active (true);
            // Frames are converted at 60 per second: FadeOut(30) asks BlackOut for 0.5 seconds,
            // and FadeOut(0) for 0.
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window.BlackOut (frame / 60f));
            return null;
        }

        public static object FadeIn (int frame) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window.BlackIn (frame / 60f));
            return null;
        }

        /// <summary>
        /// FlushOut and FlushIn use the same 60-frames-per-second conversion but fade through white
        /// instead of black, and they return nothing.
        /// </summary>
        public static void FlushOut (int frame) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window.WhiteOut (frame / 60f));
        }

        public static void FlushIn (int frame) {
            WindowGeneric<T>.window.Active (true);
            WindowGeneric<T>.coroutineOperator.StartCoroutine (WindowGeneric<T>.window.WhiteIn (frame / 60f));
        }


        /// <summary>
        /// DISABLE and PSEUDO both move the effect to the left and free the alloc position,
        /// differing only in auto positioning. ENABLE pins the position to LU with auto positioning
        /// and leaves the effect side as it was. Any other value changes nothing.
        /// </summary>
        public static void SetAllocMode(FilmWindowManager.WIN_ALLOC alloc) {
            switch (alloc) {
                case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE:
                    WindowGeneric<T>.window.FXSetLeft();
                    WindowGeneric<T>.window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
                    WindowGeneric<T>.window._SetAutoPosition(false);
                    break;

                case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO:
                    WindowGeneric<T>.window.FXSetLeft();
                    WindowGeneric<T>.window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
                    WindowGeneric<T>.window._SetAutoPosition(true);
                    break;

                case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE:
                    WindowGeneric<T>.window._SetAllocPos(FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
                    WindowGeneric<T>.window._SetAutoPosition(true);
                    break;
            }
        }

        public static void SetOpclID (FilmWindowBase.OPCL opcl) {
            WindowGeneric<T>.window.SetOpclID (opcl);
        }

        public static void SetOpclFrame(int frames) {
            WindowGeneric<T>.window.SetOpclFrame(frames);
        }

        /// <summary>
        /// Clears the statics so later static calls for this T throw NullReferenceException instead
        /// of touching a destroyed window; they are cleared even if another component with the same
        /// T woke later.
        /// </summary>
        protected virtual void OnDestroy () {
            WindowGeneric<T>.window = null;
            WindowGeneric<T>.canvasRawImage = null;
            WindowGeneric<T>.coroutineOperator = null;
            WindowGeneric<T>.instance = null;
        }

        /// <summary>
        /// A null handle is ignored, so a coroutine field that was never started can be passed
        /// safely.
        /// </summary>
        protected static void CoroutineStop (Coroutine coroute) {
            if (coroute != null) {
                WindowGeneric<T>.coroutineOperator.StopCoroutine (coroute);
            }
        }

        /// <summary>
        /// The coroutine runs on the window, so it stops when the window's object is disabled or
        /// destroyed.
        /// </summary>
        protected static Coroutine CoroutineStart (IEnumerator coroutine) {
            return WindowGeneric<T>.coroutineOperator.StartCoroutine (coroutine);
        }

        /// <summary>
        /// Must itself be run as a coroutine, for example through CoroutineStart. It polls the
        /// request once per frame and then hands onFinish the asset cast with as, which gives null
        /// when nothing loaded or the asset is not an R.
        /// </summary>
        protected static IEnumerator LoadResource<R> (string videoResourcePath, System.Action<R> onFinish) where R : Object {
            ResourceRequest res = Resources.LoadAsync<R> (videoResourcePath);
            while (!res.isDone) {
                yield return null;
            }

            onFinish (res.asset as R);
        }

        public static void SetAllocPoint (FilmWindowBase.ALLOC_POS allocPos) {
            WindowGeneric<T>.window._SetAllocPos (allocPos);
        }
        /// <summary>
        /// Unlike the static getters, GetAllocPos, GetWindowRect and GetChildRectTrans need an
        /// instance, though they read the same static window.
        /// </summary>
        public FilmWindowBase.ALLOC_POS GetAllocPos () {
            return WindowGeneric<T>.window._GetAllocPos ();
        }

        public Rect GetWindowRect () {
            return WindowGeneric<T>.window.GetWindowRect ();
        }

        public static Vector2 GetWindowXY () {
            return WindowGeneric<T>.window.GetWindowXY ();
        }

        public static FilmWindowBase.State GetState () {
            return WindowGeneric<T>.window.GetState ();
        }

        /// <summary>
        /// Width and height are returned as FilmWindowBase stores them; SilverCalc is not applied
        /// on the way out.
        /// </summary>
        public static float GetWidth () {
            return WindowGeneric<T>.window.width;
        }

        public static float GetHeight () {
            return WindowGeneric<T>.window.height;
        }


        public RectTransform GetChildRectTrans () {
            return WindowGeneric<T>.window.GetChildRectTrans ();
        }

        public static void SetFXPos (FilmWindowBase.FX_POS fxPos) {
            WindowGeneric<T>.window.SetFXPos (fxPos);
        }

        public static void FXSetRight () {
            WindowGeneric<T>.window.FXSetRight ();
        }

        public static void FXSetLeft () {
            WindowGeneric<T>.window.FXSetLeft ();
        }

        public static void FXSetActive (bool flag) {
            WindowGeneric<T>.window.FXSetActive (flag);
        }

        /// <summary>
        /// The states by the names LunScript.Opening compares GetState with: no state is a closed window.
        /// </summary>
        public static class STATE {
            public const FilmWindowBase.State NOWSTATE_NONE = FilmWindowBase.State.WINDOW_CLOSED;
        }

        // An image window that a script builds with new (LunScript's PROCESS4_START_EVENT) keeps the
        // texture it is given and the frame, colour and place it shows it at; the place and size of
        // the film window are set through the static calls.
        int textureWidth, textureHeight, imageFrame;
        /// <summary>
        /// Keyed by index; adding a file under an index that is already present replaces its name.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<int, string> textureFiles = new System.Collections.Generic.Dictionary<int, string> ();
        Color imageColor = Color.white;
        Vector2 imageXY;
        bool imageOpen;

        public void TextureWidth (int width) { textureWidth = width; }
        public void TextureHeight (int height) { textureHeight = height; }
        public void TextureAddFile (int index, string file) { textureFiles[index] = file; }
        public void SetImageFrame (int frame) { imageFrame = frame; }
        public void SetColor (Color color) { imageColor = color; }
        // The image's own Open (the static Open opens the film window).
        public void Open (int frame = 0) { imageOpen = true; }
        public void FadeInB (int frame = 0) { imageOpen = true; }
        /// <summary>
        /// Only the point is stored, without SilverCalc adjustment; the frame argument is not read.
        /// </summary>
        public void MoveRectB (int x, int y, int frame) { imageXY = new Vector2 (x, y); }
    }
}
