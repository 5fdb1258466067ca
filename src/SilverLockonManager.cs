/*
 * Places a single lock-on cursor over one of several film windows. Awake stores the component in a
 * static instance, and the static methods forward to it, so a call made before Awake or after
 * OnDestroy finds no instance. Show starts a coroutine on that instance. The coroutine waits for
 * the chosen window to open, then places and tints the cursor from the window origin and the given
 * box. It then waits until the window is no longer open and hides the cursor. Every Show call runs
 * its own coroutine over the one shared cursor, so any of them can hide it when its own window
 * closes.
 */
using UnityEngine;
using Common;
using System.Collections;
using SolneVik;
using Window3DGeneric = SolneVik.Window3DGeneric<int>;

public class SilverLockonManager : MonoBehaviour
{
    /// <summary>
    /// The three visual entries map to VisualSceneManager window indices 0, 1 and 2.
    /// </summary>
    public enum LOCKON_WINDOW
    {
        WINDOW_3D,
        WINDOW_MESSAGE,
        WINDOW_VISUAL1,
        WINDOW_VISUAL2,
        WINDOW_VISUAL3,
    }

    /// <summary>
    /// The one cursor that every static call acts on; it must be assigned in the inspector.
    /// </summary>
    [SerializeField]
    SilverLockonRect cursor;

    private static SilverLockonManager instance = null;

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// スタート時の初期化
    /// </summary>
    private void Start ()
    {
        // The cursor stays hidden until a lock-on or Show call places it.
        cursor.Hide();
    }

    public static void Lockon(Rect lockonRect)
    {
        instance.cursor.LockOn(lockonRect);
    }

    public static void MoveTo(Rect lockonRect)
    {
        instance.cursor.MoveTo(lockonRect);
    }

    public static void Show(LOCKON_WINDOW window,int x,int y,int w,int h,int r,int g,int b)
    { 
        instance.StartCoroutine(instance._Show(window, x, y, w, h, r, g, b));
    }

    /// <summary>
    /// Runs in three phases, each switching on the same window: wait while the window is not
    /// opened, read its origin, and after showing the cursor, wait while the window stays opened. A
    /// window that is already open passes the first wait at once.
    /// </summary>
    IEnumerator _Show(LOCKON_WINDOW window, int x, int y, int w, int h, int r, int g, int b)
    {
        Vector2 wxy = new Vector2(0, 0);
        switch (window)
        {
            case LOCKON_WINDOW.WINDOW_3D:
                while (Window3DGeneric.GetState() != FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_MESSAGE:
                while (MessageWindowManager.GetState() != FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL1:
                while (VisualSceneManager.GetState(0) != FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL2:
                while (VisualSceneManager.GetState(1) != FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL3:
                while (VisualSceneManager.GetState(2) != FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
        }

        switch (window)
        {
            case LOCKON_WINDOW.WINDOW_3D:
                wxy = Window3DGeneric.GetWindowXY();
                break;
            case LOCKON_WINDOW.WINDOW_MESSAGE:
                wxy = MessageWindowManager.GetWindowXY();
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL1:
                wxy = VisualSceneManager.GetWindowXY(0);
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL2:
                wxy = VisualSceneManager.GetWindowXY(1);
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL3:
                wxy = VisualSceneManager.GetWindowXY(2);
                break;
        }
        // x is scaled by 6 and y by 3 before the window origin is added, and y also adds the
        // adjusted height before LockonOriginY and is negated. With x = 10 and wxy.x = 100,
        // LockonOriginX gets 160. Each colour byte becomes a 0 to 1 float, so r = 51 gives 0.2,
        // and alpha is fixed at 1.
        instance.cursor.Show ( new Rect( SilverCalc.LockonOriginX( wxy.x + x * 6f ) , -SilverCalc.LockonOriginY( wxy.y + y * 3f + SilverCalc.AdjustH(h) ) , SilverCalc.AdjustW(w) , SilverCalc.AdjustH(h) ) , new Color( r / 255f , g / 255f ,b / 255f ,1 ) );
        switch (window)
        {
            case LOCKON_WINDOW.WINDOW_3D:
                while (Window3DGeneric.GetState() == FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_MESSAGE:
                while (MessageWindowManager.GetState() == FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL1:
                while (VisualSceneManager.GetState(0) == FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL2:
                while (VisualSceneManager.GetState(1) == FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
            case LOCKON_WINDOW.WINDOW_VISUAL3:
                while (VisualSceneManager.GetState(2) == FilmWindowBase.State.WINDOW_OPENED) yield return null;
                break;
        }
        Hide();
    }

    public static void Hide()
    {
        instance.cursor.Hide();
    }

    private void OnDestroy()
    { 
        instance = null;
    }

    public static SilverLockonRect.State GetState()
    {
        return instance.cursor.GetState();
    }
}
