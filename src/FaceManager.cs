/*
 * Keeps per-tag face settings and drives one shared face window and its manual frame from them.
 * Script code calls the static methods, which forward to Instance (set in Awake) or to
 * FaceWindowManager.Instance.window, and setters find the tag's entry with GetFaceData and change
 * it in place. Open(tag) stops every coroutine on Instance and starts _Open, which does one of two
 * things: it places the manual frame over a visual-scene window from the lock-on box, or, for an
 * enabled face with a sprite, it sets the image, effect and sound, moves the window to its
 * allocated slot and opens it. oldTag and frameRedraw are shared by Open, _Open and Close, and
 * decide whether a repeated tag plays the open animation and redraws the frame again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class FaceManager : MonoBehaviour
{
    // ------------------------ INNER CLASS ------------------------ //

    public enum LOCKONWINDOW
    {
        /// <summary>
        /// In _Open this value leaves the manual frame where it is; the three VISUAL values pick
        /// window 0, 1 or 2 of VisualSceneManager.
        /// </summary>
        WINDOW_3D,
        WINDOW_VISUAL,
        WINDOW_VISUAL2,
        WINDOW_VISUAL3,
    }

    /// <summary>
    /// _Open reads these values as follows: MUSEN, NOISE and NOISE_WEAK each start their effect and
    /// play SE_MUSEN. DISABLE skips the face path, and _Close skips it too. NORMAL, WAIT and DOSA
    /// all fall to StopLine.
    /// </summary>
    public enum FACE_MODE
    {
        FACE_NORMAL,
        FACE_MUSEN,
        FACE_NOISE,
        FACE_NOISE_WEAK,
        FACE_DISABLE,
        FACE_WAIT,
        FACE_DOSA
    }

    [System.Serializable]
    public class FaceData
    {
        public string tag;
        public Sprite faceSprite;
        public string nameJP;
        public string nameEN;
        public bool manualAlloc;                // マニュアルアロケーションするか
        public int allocPos;                    // 位置
        public bool lockOnManual;               // マニュアル設定するか
        public float lockOnX;                   // X座標
        public float lockOnY;                   // Y座標
        public float lockOnW;                   // W座標
        public float lockOnH;                   // H座標
        public LOCKONWINDOW window;

        public FACE_MODE FaceMode;
        public int mouthPos;                    // 口の位置
        public int mouthSpeed;                  // 口の速さ

        /// <summary>
        /// lockOnManual, mouthPos and mouthSpeed are not set here, so they keep false and 0.
        /// </summary>
        public FaceData( string _tag )
        {
            tag = _tag;
            faceSprite = null;
            nameJP = string.Empty;
            nameEN = string.Empty;
            manualAlloc = false;
            allocPos = 0;
            lockOnX = 0;
            lockOnY = 0;
            lockOnW = 0;
            lockOnH = 0;
            window = LOCKONWINDOW.WINDOW_3D;

            // Starting disabled means _Open and _Close skip the face path for this tag until a
            // mode is set, for example by FaceInitGeneric.
            FaceMode = FACE_MODE.FACE_DISABLE;
        }
    }

    // ----------------------------------------------------------------- //

	public static FaceManager Instance;
	/// <summary>
	/// Comes from the inspector and is grown by Create; tags are matched by exact string equality.
	/// </summary>
	[SerializeField]
    private FaceData[] faceData;

    /// <summary>
    /// Set by each Open(tag); false lets a repeat of the last tag skip manualFrame.Draw.
    /// </summary>
    private bool frameRedraw;

    /// <summary>
    /// The tag _Open handled last. Close(tag) empties it, so the next face open plays the window
    /// animation again.
    /// </summary>
    public string oldTag;

    private int resFrameDisable;

	// Use this for initialization
	void Awake () {
		// Awake runs before any Start, so static calls made from other objects' Start already find
		// Instance; with several instances, the last to wake wins.
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
        // The float overload passes 312 by 384 to the window as is, without SilverCalc adjustment.
        SetWH( 312f, 384f );
        // DISABLE maps to the free position with auto positioning off, as SetAllocMode below
        // shows.
        SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
	}

    // 管理下のデータを取得
    public FaceData GetFaceData( string tag )
    {
        // Linear search; with duplicate tags the first entry wins.
        for( int i = 0; i < faceData.Length; ++i )
        {
            if( faceData[i].tag == tag )
            {
                return faceData[i];
            }
        }

        // An unknown tag gets a fresh default entry that is not stored, so reads see defaults and
        // writes through it are lost; Create must add the tag first for settings to last.
        return new FaceData( tag );
    }

    // ウィンドウタイプを設定
    public static void SetWindowType( FilmWindowBase.FrameType t )
    {
        FaceWindowManager.Instance.window.setFrameType( t );
    }

    // アニメーションを流す
    public static void Open( string tag, bool redraw = true )
    {
        Instance.frameRedraw = redraw;

        // This also stops window animations that the parameterless Open, Close, Size and their B
        // forms started on Instance, and any _Open, _Close or _CloseB still running.
        Instance.StopAllCoroutines();
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine( Instance._Open( tag ) );
    }

    IEnumerator _Open(string tag)
    {
        // 指定したタグから該当画像を検索
        FaceData data = GetFaceData( tag );
        bool newTag = true;
        // The frame is redrawn unless redraw was false and the tag is the one shown last.
        if( frameRedraw == false && tag == oldTag )
            newTag = false;

        if( data != null )
        {
            // 直指定モード
            if (data.lockOnManual)
            {
                // Rect取得
                RectTransform rect_frame = FaceWindowManager.Instance.manualFrame.GetComponent<RectTransform>();

                // 座標計算
                Vector2 res;
                // WINDOW_3D leaves the frame untouched, but the coroutine still waits one frame
                // below.
                switch( data.window )
                {
                    case LOCKONWINDOW.WINDOW_3D:
                        break;

                    case LOCKONWINDOW.WINDOW_VISUAL:
                        res = VisualSceneManager.GetWindowXY( 0 );
                        // Y is negated for the anchored position: with res (100, 50), lockOnX 10
                        // and lockOnY 20, the frame goes to (110, -70).
                        rect_frame.anchoredPosition = new Vector2( res.x + data.lockOnX, -1 * res.y - data.lockOnY );
                        rect_frame.sizeDelta = new Vector2( data.lockOnW, data.lockOnH );
                            if( newTag )
                                FaceWindowManager.Instance.manualFrame.Draw(data);
                        break;

                    case LOCKONWINDOW.WINDOW_VISUAL2:
                        res = VisualSceneManager.GetWindowXY( 1 );
                        rect_frame.anchoredPosition = new Vector2( res.x + data.lockOnX, -1 * res.y - data.lockOnY );
                        rect_frame.sizeDelta = new Vector2( data.lockOnW, data.lockOnH );
                            if( newTag )
                                FaceWindowManager.Instance.manualFrame.Draw(data);
                        break;

                    case LOCKONWINDOW.WINDOW_VISUAL3:
                        res = VisualSceneManager.GetWindowXY( 2 );
                        rect_frame.anchoredPosition = new Vector2( res.x + data.lockOnX , -1 * res.y - data.lockOnY );
                        rect_frame.sizeDelta = new Vector2( data.lockOnW, data.lockOnH );
                            if( newTag )
                                FaceWindowManager.Instance.manualFrame.Draw(data);
                        break;
                }
                // The lock-on path ends one frame later, so oldTag is updated on the next frame.
                // The face path has no yield and finishes inside StartCoroutine.
                yield return null;
            }

            // 顔
            else if ( data.FaceMode != FACE_MODE.FACE_DISABLE && data.faceSprite != null )
            {
                // The sprite is set before the effect is chosen, so each mode works on the new
                // image.
                FaceWindowManager.Instance.faceObject.SetTexture(data.faceSprite);
                if (data.FaceMode == FACE_MODE.FACE_MUSEN)
                {
                    FaceWindowManager.Instance.faceObject.StartLine();
                    SoundPlayer.PlayOnceSE("SE_MUSEN", 1f, 1f);
                }
                else if (data.FaceMode == FACE_MODE.FACE_NOISE)
                {
                    FaceWindowManager.Instance.faceObject.StartNoise();
                    SoundPlayer.PlayOnceSE("SE_MUSEN", 1f, 1f);
                }
                else if (data.FaceMode== FACE_MODE.FACE_NOISE_WEAK)
                {
                    FaceWindowManager.Instance.faceObject.StartNoiseWeak();
                    SoundPlayer.PlayOnceSE("SE_MUSEN", 1f, 1f);
                }
                else
                {
                    // NORMAL, WAIT and DOSA all end any running line or noise effect and play no
                    // sound.
                    FaceWindowManager.Instance.faceObject.StopLine();
                }
                RectTransform rect_face = FaceWindowManager.Instance.faceObject.GetComponent<RectTransform>();

                // 足りない部分の填補処理
                rect_face.localScale = new Vector3(1, 1, 1);
                rect_face.localPosition = new Vector3(rect_face.localPosition.x, rect_face.localPosition.y, 0);
                // Scale, depth and anchored position are reset, so an earlier tween or move cannot
                // carry over to this face.
                rect_face.anchoredPosition = new Vector2(0, 0);

                // マニュアルオートアロケーション
                RectTransform rect_frame = FaceWindowManager.Instance.manualFrame.GetComponent<RectTransform>();

                // 座標計算
                Vector2 pos = FilmWindowManager.GetFaceAllocPos(data);
                // The float overload moves the window to the allocated slot without SilverCalc
                // adjustment.
                FaceManager.SetXY(pos.x, pos.y);

                // オートアロケートのものを設定
                rect_frame.anchoredPosition = new Vector2(pos.x - 9, -1 * pos.y + 9);
                // The frame sits 9 left and 9 up of the window and is 18 wider and taller: for pos
                // (40, 60) it is anchored at (31, -51) with size 330 by 402, which is the 312 by
                // 384 from Start plus 9 on each side.
                rect_frame.sizeDelta = new Vector2(330, 402);

                // フレームを開く
                    if (oldTag != tag)
                        Open();

                    // The window open animation above depends on oldTag alone, so it plays on a
                    // tag change or after Close(tag); the frame redraw here also honours
                    // frameRedraw.
                    if (newTag)
                        FaceWindowManager.Instance.manualFrame.Draw(data);
            }
        }

        oldTag = tag;
    }

    // アニメーションを流す
    public static void Close( string tag )
    {
        // Emptying oldTag here makes the next Open of any tag call the window Open animation.
        Instance.oldTag = string.Empty;

        Instance.StopAllCoroutines();
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine( Instance._Close( tag ) );
    }

    IEnumerator _Close(string tag)
    {
        // 指定したタグから該当画像を検索
        FaceData data = GetFaceData( tag );
        if( data != null )
        {
            // 直指定モード
            if( data.lockOnManual)
            {
                // A lock-on face only hides its frame and returns after one frame; the face path
                // and the window close are not reached even if FaceMode is set.
                FaceWindowManager.Instance.manualFrame.Hide();
                yield return null;
                yield break;
            }
            
            // 顔
            if( data.FaceMode!= FACE_MODE.FACE_DISABLE && data.faceSprite != null )
            {
                 FaceWindowManager.Instance.manualFrame.Hide();
                // The parameterless Close starts the window's _Close on Instance.
                FaceManager.Close();
            }

        }
    }

    // アニメーションを流す: Close with the script held until the face window has folded
    public static void CloseB( string tag )
    {
        Close( tag );
        // Close(tag) runs StopAllCoroutines, so _CloseB must start after it, or it would be
        // stopped at once. The id from SetBlock(true) is handed back to release the same block.
        Instance.StartCoroutine( Instance._CloseB( ScriptManager.SetBlock( true ) ) );
    }

    IEnumerator _CloseB( int block )
    {
        // One frame passes first so the close just started can change the window state before it
        // is polled.
        yield return null;
        // The script stays blocked for as long as the window reports WINDOW_CLOSE; the block is
        // released once any other state appears.
        while( FaceWindowManager.Instance.window.GetState() == FilmWindowBase.State.WINDOW_CLOSE )
        {
            yield return null;
        }
        ScriptManager.SetBlock( false, block );
    }

    // Spriteを取得
    public static Sprite GetSprite( string tag )
    {
        return Instance.GetFaceData( tag).faceSprite;
    }

    // DecScript names the flag on; a call with a plain bool takes the overload below.
    public static void SetLockOnFlag( string tag, bool? on )
    {
        // A null flag throws InvalidOperationException from Value.
        SetLockOnFlag(tag, on.Value);
    }

    // ロックオンフラグを設定
    public static void SetLockOnFlag( string tag, bool flag )
    {
        Instance._SetLockOnFlag(tag, flag);
    }

    // ロックオンX座標を設定
    public static void SetLockOnX( string tag, int x )
    {
        // Lock-on X and Y are adjusted with false, while the window's SetXY passes true.
        Instance._SetLockOnX( tag, SilverCalc.AdjustX(x, false) );
    }

    // ロックオンY座標を設定
    public static void SetLockOnY( string tag, int y )
    {
        Instance._SetLockOnY( tag, SilverCalc.AdjustY(y, false) );
    }

    // ロックオン幅を設定
    public static void SetLockOnW( string tag, int w )
    {
        Instance._SetLockOnW( tag,  SilverCalc.AdjustW(w));
    }

    // ロックオン高さを設定
    public static void SetLockOnH( string tag, int h )
    {
        Instance._SetLockOnH( tag, SilverCalc.AdjustH(h) );
    }

    // ロックオン矩形を設定
    public static void SetLockOnRect( string tag, float x, float y, float w, float h )
    {
        // The rect is stored exactly as given, with no SilverCalc adjustment, unlike the int
        // setters above.
        Instance._SetLockOnX( tag, x );
        Instance._SetLockOnY( tag, y );
        Instance._SetLockOnW( tag, w );
        Instance._SetLockOnH( tag, h );
    }

    // 座標ウィンドウを変更
    public static void SetLockOnWindow( string tag, LOCKONWINDOW window )
    {
        Instance._SetLockOnWindow( tag, window );
    }

    // アロケーションを変更
    public static void FaceSetAllocMode( string tag, FilmWindowManager.WIN_ALLOC alloc)
    {
        Instance._FaceSetAllocMode( tag, alloc );
    }

    // 位置を設定
    public static void FaceSetPosID( string tag, int alloc_pos )
    {
        Instance._FaceSetPosID( tag, alloc_pos);
    }

    // 顔表示方法を変更
    public static void SetFaceMode( string tag, FACE_MODE mode )
    {
        Instance._SetFaceMode( tag, mode );
    }

    // 名前を取得
    public static string GetNameEN( string tag )
    {
        return Instance.GetFaceData( tag ).nameEN;
    }

    // ロックオンフラグを設定
    public void _SetLockOnFlag( string tag, bool flag )
    {
        // Like every setter below, this writes through GetFaceData, so a tag not added by Create
        // keeps no change.
        GetFaceData( tag ).lockOnManual = flag;
    }

    // ロックオンX座標を設定
    public void _SetLockOnX( string tag, float x )
    {
        GetFaceData( tag ).lockOnX = x;
    }

    // ロックオンY座標を設定
    public void _SetLockOnY( string tag, float y )
    {
        GetFaceData( tag ).lockOnY = y;
    }

    // ロックオン幅を設定
    public void _SetLockOnW( string tag, float w )
    {
        GetFaceData( tag ).lockOnW = w;
    }

    // ロックオン高さを設定
    public void _SetLockOnH( string tag, float h )
    {
        GetFaceData( tag ).lockOnH = h;
    }

    public void _SetLockOnWindow( string tag, LOCKONWINDOW window )
    {
        GetFaceData( tag ).window = window;
    }


    // アロケーションを変更
    public void _FaceSetAllocMode( string tag, FilmWindowManager.WIN_ALLOC alloc )
    {
        // The mapping is inverted: disabling allocation marks the face as manually placed.
        // WINDOW_ALLOC_PSEUDO and any other value leave manualAlloc unchanged.
        switch( alloc )
        {
            case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE:
                GetFaceData( tag ).manualAlloc = true;
                break;

            case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE:
                GetFaceData( tag ).manualAlloc = false;
                break;
        }
    }

    // 位置を設定
    public void _FaceSetPosID( string tag, int alloc_pos )
    {
        GetFaceData( tag ).allocPos = alloc_pos;
    }

    // 顔表示方法を変更
    public void _SetFaceMode( string tag, FACE_MODE mode )
    {
        GetFaceData( tag).FaceMode = mode;
    }


    // ------------------------ BG ------------------------ //

    // 座標をセット(ウィンドウ周りの関数)
    public static void SetXY(int x, int y)
    {
        FaceWindowManager.Instance.window._SetXY(
            SilverCalc.AdjustX(x, true),
            SilverCalc.AdjustY(y, true));
    }

    // 座標をセット: the face window that shows tag
    public static void SetXY(string tag, int x, int y)
    {
        // The tag is not read; the shared face window is moved as by SetXY(x, y).
        SetXY(x, y);
    }

    // 座標をセット(ウィンドウ周りの関数)
    public static void SetXY(float x, float y)
    {
        FaceWindowManager.Instance.window._SetXY(x, y);
    }

    // テキスト枠のWHをセット
    public static void SetWH(int w, int h)
    {
        // Int sizes go through SilverCalc, while the float overload below uses the values as
        // given.
        FaceWindowManager.Instance.window._SetWH(
            SilverCalc.AdjustW(w),
            SilverCalc.AdjustH(h),
            true);
    }

    // テキスト枠のWHをセット
    public static void SetWH(float w, float h)
    {
        FaceWindowManager.Instance.window._SetWH(w, h, true);
    }

    // アニメーションを流す
    public static void Open()
    {
        FaceWindowManager.Instance.window.Active( true );
        // The coroutine runs on Instance, so a later Open(tag) or Close(tag) cuts it short through
        // StopAllCoroutines.
        Instance.StartCoroutine(FaceWindowManager.Instance.window._Open());
    }

    // アニメーションを流す
    public static void OpenB()
    {
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine(FaceWindowManager.Instance.window._OpenB());
    }

    // アニメーションを流す
    public static void Close()
    {
        FaceWindowManager.Instance.window.Active(true);
        Instance.StartCoroutine(FaceWindowManager.Instance.window._Close());
    }

    // アニメーションを流す
    public static void CloseB()
    {
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine(FaceWindowManager.Instance.window._CloseB());
    }

    // アニメーションを流す
    public static void Size( int w, int h )
    {
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine(FaceWindowManager.Instance.window._Size(
            SilverCalc.AdjustW(w),
            SilverCalc.AdjustH(h)));
    }

    // アニメーションを流す
    public static void SizeB(int w, int h)
    {
        FaceWindowManager.Instance.window.Active( true );
        Instance.StartCoroutine(FaceWindowManager.Instance.window._SizeB(
            SilverCalc.AdjustW(w),
            SilverCalc.AdjustH(h)));
    }

    // ウィンドウのアロケートポジションを設定
    public static void SetAllocMode(FilmWindowManager.WIN_ALLOC alloc)
    {
        // DISABLE gives a free position with auto positioning off, PSEUDO a free position with it
        // on, and ENABLE the LU slot with it on; other values change nothing.
        switch (alloc)
        {
            case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE:
                FaceWindowManager.Instance.window._SetAllocPos(
                    FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
                FaceWindowManager.Instance.window._SetAutoPosition(false);
                break;

            case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO:
                FaceWindowManager.Instance.window._SetAllocPos(
                    FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE);
                FaceWindowManager.Instance.window._SetAutoPosition(true);
                break;

            case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE:
                FaceWindowManager.Instance.window._SetAllocPos(
                    FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU);
                FaceWindowManager.Instance.window._SetAutoPosition(true);
                break;
        }
    }


    // Load Resources
    public static void LoadFaceData( string prefabName )
    {
        // The prefab is loaded from Resources under Chapter, so "Intro" loads "Chapter/Intro", and
        // the returned object is not kept here.
        GameObject obj = Instantiate(
            Resources.Load("Chapter/" + prefabName,
            typeof(GameObject))as GameObject );
    }

    // 管理下に顔を追加
    public static void Create( string tag )
    {
        // A tag already held keeps its data; a new one gets the defaults of FaceData.
        for( int i = 0; i < Instance.faceData.Length; ++i )
        {
            if( Instance.faceData[i].tag == tag )
            {
                return;
            }
        }
        // Array.Resize allocates a new array one slot longer and copies into it: three entries
        // become four, and the new tag goes at index 3.
        System.Array.Resize( ref Instance.faceData, Instance.faceData.Length + 1 );
        Instance.faceData[Instance.faceData.Length - 1] = new FaceData( tag );
    }

    // 3Dキャラクターの顔を初期化
    public static void FaceInitGeneric( string tag )
    {
        // The face of a 3D character is placed by the film window order, not by a lock-on box.
        FaceData data = Instance.GetFaceData( tag );
        data.manualAlloc = false;
        data.lockOnManual = false;
        data.window = LOCKONWINDOW.WINDOW_3D;
        // FACE_NORMAL enables the face path of _Open without a line or noise effect.
        data.FaceMode = FACE_MODE.FACE_NORMAL;
    }

    // 顔の位置を指定
    public static void SetFacePosition( string tag, FacePosition pos )
    {
        // DISABLE sets manualAlloc to true, so the face uses the slot id given next.
        Instance._FaceSetAllocMode( tag, FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
        Instance._FaceSetPosID( tag, (int)pos );
    }

    /// <summary>
    /// Places the face at a slot by side and place along it, in the order of FilmWindowManager's
    /// slot ids: side 0 left, 1 right, 2 upper, 3 lower; index 0 to 2 along the side (LU LC LD
    /// ...). For example 0, 1 is FACE_MESLC_POS.
    /// </summary>
    public static void SetFaceIndexPosition( string tag, int side, int index )
    {
        Instance._FaceSetAllocMode( tag, FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
        // Side 1, index 2 gives id 5. Nothing checks the range: side 0 with index 3 also gives 3,
        // the same id as side 1 with index 0.
        Instance._FaceSetPosID( tag, side * 3 + index );
    }

    // 口の位置・速さを指定（顔データに保持）
    public static void SetFaceMouthPos( string tag, int pos )
    {
        // Both mouth values are kept on the face data only; an unknown tag loses them, as with the
        // other setters.
        Instance.GetFaceData( tag ).mouthPos = pos;
    }

    public static void SetFaceMouthSpeed( string tag, int speed )
    {
        Instance.GetFaceData( tag ).mouthSpeed = speed;
    }

    // 顔枠を描かないフレーム数
    public static void SetResFrameDisable( int frame )
    {
        Instance.resFrameDisable = frame;
    }
}
