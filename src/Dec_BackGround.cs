/*
 * Draws a board rectangle and, on music events delivered through BGMManager's sound callback,
 * animates groups of outline boxes around it. Awake clones the boxBase template into one resting
 * box plus groups for a wobble, a zoom, a flash and a 4-by-4 split grid, and DrawBG maps each
 * event byte to a coroutine. The coroutines only move, resize and fade boxes, and they record what
 * they are doing as bits in act_mode. Update reads those bits each frame to decide which groups
 * are visible, and it shows the resting box only when no bit is set. The split grid keeps state:
 * Bunretsu leaves it split, per-cell flashes run only while it is split, and Tougou merges it back
 * and clears that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dec_BackGround : MonoBehaviour {

    //----------------------------------------
    // 定数定義
    //----------------------------------------
    // 黒板枠
    private const int BOX_MAX = 2;
    /// <summary>
    /// Resting board rectangle in source units: left 96, top 112, 128 wide and 256 tall, so its
    /// centre is (160, 240). Every use passes these through SilverCalc.AdjustX/AdjustY (or AdjustH)
    /// before handing them to a SilverBox.
    /// </summary>
    private const int BOX_X = 96;
    private const int BOX_Y = 112;
    private const int BOX_W = 128;
    private const int BOX_H = 256;
    private const int BOX_R = 96;
    private const int BOX_G =  0;
    private const int BOX_B =  0;

    // 動作モード
    private const int MODE_NO_ACTION = 0x0;
    /// <summary>
    /// Distinct bits that are OR-ed into act_mode, so several effects can be active at once.
    /// MODE_NO_ACTION (zero) means no bit is set, and that is the only state in which Update shows
    /// the resting box.
    /// </summary>
    private const int MODE_SINSYUKU  = 0x1;
    private const int MODE_ZOOM_DOWN = 0x2;
    private const int MODE_DRAW_BOX  = 0x4;
    private const int MODE_BUNRETSU  = 0x8;
    private const int MODE_TOUGOU    = 0x10;

    // 伸縮量
    private const int TY_SIN_UP   = 5;
    /// <summary>
    /// Durations are in sixtieths of a second: each is divided by 60 and compared against summed
    /// Time.deltaTime, so 5 gives about 0.083 s for the stretch and 10 about 0.167 s for the
    /// return. The zoom, draw and split timings below use the same scale.
    /// </summary>
    private const int TY_SIN_DOWN = 10;

    // ズーム枠
    private const int ZOOM_BOX_MAX = 8;
    /// <summary>
    /// Each box fades over 20/60 s, and each successive box starts ZOOM_BOX_LAG/60 s (2/60) after
    /// the previous one. The last of the eight therefore starts 14/60 s late, and the whole effect
    /// takes about 34/60 s.
    /// </summary>
    private const int ZOOM_TIME    = 20;
    private const int ZOOM_BOX_LAG = 2;

    // うっすら黒板表示
    private const int DRAW_UP_TIME   = 10;
    private const int DRAW_DOWN_TIME = 20;

    // 文字数分け
    private const int BUNRETSU_MAX = 16;
    private const int BUN_FADEIN   = 10;
    private const int BUN_SPEED    = 10;
    /// <summary>
    /// BUNRETSU_MAX cells laid out BUN_SIZE per row give a 4-by-4 grid. The animation loops use
    /// BUN_SIZE, while Awake and the final snaps use a literal 4, so the two must stay equal for
    /// the grid to line up.
    /// </summary>
    private const int BUN_SIZE     =  4;

    // うっすら高速黒板
    private const int DRAW2_BOX_MAX = 16;


    //----------------------------------------
    // 内部クラス定義
    //----------------------------------------
    class SINDAT
    {
        public int time;	// 時間
        public int flag;	// フラグ
        public int size;	// 現在サイズ
        public int temp;	// テンプ
    };

    class ZOOMDAT
    {
        public int time;	// 時間
        public int temp;	// テンプ
    };

    class DRAWDAT
    {
        public int flag;	// フラグ
        public int time;	// 時間
        public int temp;	// テンプ
    };

    class BUNDAT
    {
        public int time;	// 時間
        public int buntime;	// 文字数分け用時間
        public int temp;	// テンプ
        public int buntemp;	// 文字数分け用テンプ
    };
    private ZOOMDAT[] zoomdat = new ZOOMDAT[ZOOM_BOX_MAX];	// ズームデータ
    private DRAWDAT[] drawdat2 = new DRAWDAT[2];	// 描画データ

    //----------------------------------------
    // メンバ変数
    //----------------------------------------
    // 黒板等
    [SerializeField]
    GameObject boxBase;
    SINDAT sindat;			// 振動データ
    DRAWDAT drawdat;		// 描画データ
    BUNDAT bundat;			// 文字列分割データ
    BUNDAT toudat;			// 文字分割・ひとつになるデータ
    /// <summary>
    /// Bit set of MODE_* flags that the coroutines write and Update reads every frame. Because it
    /// is serialized, a value stored on the component decides which frames show before any event
    /// arrives.
    /// </summary>
    [SerializeField]
    int act_mode;			// 動作モード
    SilverBox box;		// 通常黒板枠
    /// <summary>
    /// Two wobble boxes: Sinsyuku stretches index 0 wide and short and index 1 narrow and tall,
    /// both around the board's centre.
    /// </summary>
    SilverBox[] sinbox;	// 振動黒板枠
    /// <summary>
    /// Eight nested boxes. Index 0 matches the board, and each higher index is inset 8 units per
    /// side horizontally and 16 vertically, shrinking toward the centre.
    /// </summary>
    SilverBox[] zoombox;	// ズーム黒板枠
    SilverBox drawbox;	// うっすら表示枠
    /// <summary>
    /// Sixteen cells indexed row by row: i % 4 is the column and i / 4 is the row.
    /// </summary>
    SilverBox[] bunbox;	// 文字分割枠


    //----------------------------------------
    // 関数
    //----------------------------------------
    // 初期化
    void Awake() {
        BGMManager.SetSoundCallBack( DrawBG );

        // 通常黒板
        {
			transform.SetParent( BackGroundManager.GetParentTrans() );
			transform.localScale = new Vector3( 1f, 1f, 1f );
            // Update overwrites this every frame with -180 or 0 depending on
            // BackGroundManager.Instance.newUI, so this value only holds until the first Update.
            transform.localPosition = new Vector3(0, -180, 0);
        }

        // 各配列
        sinbox  = new SilverBox[BOX_MAX];
        zoombox = new SilverBox[ZOOM_BOX_MAX];
        bunbox  = new SilverBox[BUNRETSU_MAX];

        // 通常黒板
        {
            // Each clone is parented under this object and reset to unit scale and zero local
            // position, so all box placement comes from SetPos/SetSize rather than from the
            // transform.
            GameObject box_obj = Instantiate(boxBase,Vector3.zero,Quaternion.identity);
            box_obj.transform.SetParent(this.gameObject.transform);
			box_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
			box_obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
            box = box_obj.GetComponent<SilverBox> ();
            // Y is negated after adjustment for every box in this class, so a larger source Y
            // gives a more negative position.
            box.SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X, true), -1f * SilverCalc.AdjustY( BOX_Y, true ) ) );
            box.SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W, true ), SilverCalc.AdjustY( BOX_H, true ) ) );
            box.SetFrameColor ( FilmWindowManager.GetFrameColor() );
            box.SetFillColor ( FilmWindowManager.GetFrameColor() );
            box.SetFillAlpha ( 0.0f );
            box.Visible ( false );
        }

        // 振動黒板
        for(int i = 0 ; i < BOX_MAX ; ++i)
        {
            GameObject box_obj = Instantiate(boxBase,Vector3.zero,Quaternion.identity);
            box_obj.transform.SetParent(this.gameObject.transform);
			box_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
			box_obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
            sinbox[i] = box_obj.GetComponent<SilverBox> ();
            sinbox[i].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X, true ), -1f * SilverCalc.AdjustY( BOX_Y, true ) ) );
            sinbox[i].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W, true), SilverCalc.AdjustY( BOX_H, true ) ) );
            sinbox[i].SetFrameColor ( FilmWindowManager.GetFrameColor() );
            sinbox[i].SetFillColor ( FilmWindowManager.GetFrameColor() );
            sinbox[i].SetFillAlpha ( 0.0f );
            sinbox[i].Visible ( false );
        }

        // ズーム黒板
        for(int i = 0 ; i < ZOOM_BOX_MAX ; ++i)
        {
            GameObject box_obj = Instantiate(boxBase,Vector3.zero,Quaternion.identity);
            box_obj.transform.SetParent(this.gameObject.transform);
			box_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
			box_obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
            zoombox[i] = box_obj.GetComponent<SilverBox> ();
            // Example: i = 7 gives position (152, 224) and size 16 by 32, which keeps the centre
            // at (160, 240) like the board.
            zoombox[i].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X + (i*8), true), -1f * SilverCalc.AdjustY( BOX_Y + (i*16), true ) ) );
            zoombox[i].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W - (i*16), true ), SilverCalc.AdjustY( BOX_H - (i*32), true ) ) );
            zoombox[i].SetFrameColor ( FilmWindowManager.GetFrameColor() );
            zoombox[i].SetFillColor ( FilmWindowManager.GetFrameColor() );
            zoombox[i].SetFillAlpha ( 0.0f );
            zoombox[i].Visible ( false );
        }

        // うっすら黒板
        {
            GameObject box_obj = Instantiate(boxBase,Vector3.zero,Quaternion.identity);
            box_obj.transform.SetParent(this.gameObject.transform);
			box_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
			box_obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
            drawbox = box_obj.GetComponent<SilverBox> ();
            drawbox.SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X, true ), -1f * SilverCalc.AdjustY( BOX_Y, true ) ) );
            drawbox.SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W, true ), SilverCalc.AdjustY( BOX_H, true ) ) );
            drawbox.SetFrameColor ( FilmWindowManager.GetFrameColor() );
            drawbox.SetFillColor ( FilmWindowManager.GetFrameColor() );
            drawbox.SetFillAlpha ( 0.0f );
            // Unlike the other boxes, this one also has its frame alpha zeroed, so the fill fade
            // in SetDraw is the only thing it shows.
            drawbox.SetFrameAlpha ( 0.0f );
            drawbox.Visible ( false );
        }

        // 文字数分け
        for(int i = 0 ; i < BUNRETSU_MAX ; ++i)
        {
            GameObject box_obj = Instantiate(boxBase,Vector3.zero,Quaternion.identity);
            box_obj.transform.SetParent(this.gameObject.transform);
			box_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
			box_obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
            bunbox[i] = box_obj.GetComponent<SilverBox> ();
            // Example: i = 6 is column 2, row 1, placed at (164, 184) with size 25 by 49. The last
            // column ends at 221 and the last row at 361, inside the board's 96..224 and 112..368.
            bunbox[i].SetPos  ( new Vector2( SilverCalc.AdjustX( 100 + 32 * (i % 4), true ), -1f * SilverCalc.AdjustY( 120+ 64 * (i / 4), true) ) );
            bunbox[i].SetSize ( new Vector2( SilverCalc.AdjustX( 25, true), SilverCalc.AdjustY( 49, true ) ) );
            bunbox[i].SetFrameColor ( FilmWindowManager.GetFrameColor() );
            bunbox[i].SetFillColor ( FilmWindowManager.GetFrameColor() );
            bunbox[i].SetFillAlpha ( 0.0f );
            bunbox[i].Visible ( false );
        }
        // The template is deactivated only after the loops. Instantiate copies the template's
        // active state, so clones made from an inactive template would start inactive.
        boxBase.SetActive(false);
    }

    // 振動伸縮
    IEnumerator Sinsyuku(int size) {
        float temp_time;				// 振動黒板用時間
        float temp;						// 振動黒板用テンプ
        // The bit is set before the first yield, so the next Update already shows the two wobble
        // boxes and hides the resting box.
        act_mode |= MODE_SINSYUKU;		// 動作モードセット

        // 振動伸び
        temp_time = 0.0f;
        temp      = (float)TY_SIN_UP/60.0f;
        while(temp_time < temp)
        {
            // With r = temp_time / temp, box 0 moves left by size*r/2 and widens by size*r, and it
            // moves down by size*r while losing 2*size*r of height, so opposite edges shift
            // symmetrically. Box 1 does the opposite. Each offset is truncated by the int cast.
            // Example, size 16 at r = 1: box 0 sits at (88, 128) sized 144 by 224, and box 1 at
            // (104, 96) sized 112 by 288.
            sinbox[0].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X - (int)((float)size * temp_time / temp/2) , true), -1.0f * SilverCalc.AdjustY( BOX_Y + (int)((float)size * temp_time / temp) , true) ) );
            sinbox[0].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W + (int)((float)size * temp_time / temp) , true), SilverCalc.AdjustY( BOX_H - (int)((float)2*size * temp_time / temp) , true) ) );
            sinbox[1].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X + (int)((float)size * temp_time / temp/2) , true), -1.0f * SilverCalc.AdjustY ( BOX_Y - (int)((float)size * temp_time / temp) , true) ) );
            sinbox[1].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W - (int)((float)size * temp_time / temp) , true), SilverCalc.AdjustY( BOX_H + (int)((float)2*size * temp_time / temp) , true) ) );
            yield return null;
            // Time is added after the yield, so the first frame draws r = 0 and the loop may end
            // with r just under 1. The return loop starts at r = 1, so the full stretch is still
            // drawn once.
            temp_time += Time.deltaTime;
        }

        // 振動戻り
        temp      = (float)TY_SIN_DOWN/60.0f;
        temp_time = temp;
        while(temp_time > 0.0f)
        {
            sinbox[0].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X - (int)((float)size * temp_time / temp/2) , true), -1.0f * SilverCalc.AdjustY( BOX_Y + (int)((float)size * temp_time / temp) , true) ) );
            sinbox[0].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W + (int)((float)size * temp_time / temp) , true), SilverCalc.AdjustY( BOX_H - (int)((float)2*size * temp_time / temp) , true) ) );
            sinbox[1].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X + (int)((float)size * temp_time / temp/2) , true), -1.0f * SilverCalc.AdjustY ( BOX_Y - (int)((float)size * temp_time / temp) , true) ) );
            sinbox[1].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W - (int)((float)size * temp_time / temp) , true), SilverCalc.AdjustY( BOX_H + (int)((float)2*size * temp_time / temp) , true) ) );
            yield return null;
            temp_time -= Time.deltaTime;
        }    

        // 振動黒板戻す
        sinbox[0].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X , true), -1f * SilverCalc.AdjustY( BOX_Y , true) ) );
        sinbox[0].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W , true), SilverCalc.AdjustY( BOX_H , true) ) );
        sinbox[1].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X, true) , -1f * SilverCalc.AdjustY( BOX_Y , true) ) );
        sinbox[1].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W , true), SilverCalc.AdjustY( BOX_H , true) ) );

        // 動作モード解除
        act_mode &= ~MODE_SINSYUKU;
    }

    // ズームダウン
    IEnumerator ZoomDown() {
        float[] temp;									// ズームBox色用
        float temp_time;								// ズーム用時間
        act_mode |= MODE_ZOOM_DOWN;						// 動作モードセット

        // ズーム初期化
        temp = new float[ZOOM_BOX_MAX];
        temp_time = (float)ZOOM_TIME/60.0f;
        for(int i = 0 ; i < temp.Length ; ++i)
        {
            // The array starts as all zeros, so after this loop box i's timer is -i*2/60 s. A
            // negative timer is a start delay that counts up to zero.
            temp[i] -= (float)ZOOM_BOX_LAG/60.0f*(float)i;
        }

        // ズームアニメーション
        while(temp[temp.Length-1] < temp_time)
        {
            // The loop runs until the last box's timer passes the fade length. Earlier boxes reach
            // that point sooner and are held at alpha 0 by the else branch.
            for(int i = 0 ; i < temp.Length ; ++i)
            {
                if(temp[i] <= temp_time)
                {
                    // While a box's timer is still negative, its alpha is left as it was. From
                    // zero it fades frame alpha from 1 to 0, so the outer box fades first and the
                    // fade moves inward one box every 2/60 s.
                    if(temp[i] >= 0.0f)
                    {
                        zoombox[i].SetFrameAlpha ( 1.0f - temp[i] / temp_time );
                    }
                    temp[i] += Time.deltaTime;
                }
                else
                {
                    zoombox[i].SetFrameAlpha ( 0.0f );
                }
            }
            yield return null;
        }

        // ズーム終了
        for(int i = 0 ; i < temp.Length ; ++i)
        {
            // Every frame alpha is forced to zero so the group ends fully faded, whatever alpha
            // the last loop frame left.
            zoombox[i].SetFrameAlpha ( 0.0f );
        }
        // Same rule as the other effects: the bit is cleared outright, so overlapping ZoomDown
        // runs cannot leave it set.
        act_mode &= ~MODE_ZOOM_DOWN;						// 動作モード解除
    }

    // うっすら表示
    IEnumerator SetDraw() {
        float temp_time;						// うっすらボックス用タイム
        float temp;								// うっすらボックス用テンプ
        act_mode |= MODE_DRAW_BOX;				// 動作モードセット

        // 初期化
        temp_time = 0.0f;
        temp      = (float)DRAW_UP_TIME/60.0f;

        // うっすら浮かび上がり
        while(temp_time < temp)
        {
            // Fill alpha rises linearly from 0 toward 1 over 10/60 s. The next loop then falls
            // from 1 to 0 over 20/60 s, so the fade-out takes twice as long as the fade-in.
            drawbox.SetFillAlpha ( temp_time / temp );
            yield return null;
            temp_time += Time.deltaTime;
        }

        // うっすら戻り
        temp = (float)DRAW_DOWN_TIME/60.0f;
        temp_time = temp;
        while(temp_time > 0.0f)
        {
            drawbox.SetFillAlpha ( temp_time / temp );
            yield return null;
            temp_time -= Time.deltaTime;
        }

        // Alphaクリア
        drawbox.SetFillAlpha ( 0.0f );

        // 後処理
        act_mode &= ~MODE_DRAW_BOX;				// 動作モード解除
    }

    // うっすら表示(高速版)
    IEnumerator SetDraw2(int index) {
        float temp_time;						// うっすらボックス用タイム
        float temp;								// うっすらボックス用テンプ

        // The split state is checked once, at the start. If the grid is not split, the coroutine
        // ends at once without touching the cell.
        if((act_mode & MODE_BUNRETSU) == MODE_BUNRETSU)
        {
            // 初期化
            temp_time = 0.0f;
            temp      = (float)DRAW_UP_TIME/60.0f;

            // うっすら浮かび上がり
            while(temp_time < temp)
            {
                // Uses the same 10/60 s rise and 20/60 s fall as SetDraw, applied to the fill of
                // one grid cell. It sets no act_mode bit, so the cell's visibility comes from the
                // split bits.
                bunbox[index].SetFillAlpha ( temp_time / temp );
                yield return null;
                temp_time += Time.deltaTime;
            }

            // うっすら戻り
            temp = (float)DRAW_DOWN_TIME/60.0f;
            temp_time = temp;
            while(temp_time > 0.0f)
            {
                bunbox[index].SetFillAlpha ( temp_time / temp );
                yield return null;
                temp_time -= Time.deltaTime;
            }

            // Alphaクリア
            bunbox[index].SetFillAlpha ( 0.0f );
        }
    }

    // 文字数分け
    IEnumerator Bunretsu() {
        float temp_time;						// 文字数分けボックス用タイム
        float temp;								// うっすらボックス用テンプ
        float x;								// 位置X
        float y;								// 位置Y
        float w;								// サイズW
        float h;								// サイズH
        int i;									// Counter

        // A split request while already split is ignored. This includes requests during Tougou,
        // which keeps MODE_BUNRETSU set until it finishes.
        if((act_mode & MODE_BUNRETSU) != MODE_BUNRETSU)
        {
            act_mode |= MODE_BUNRETSU;				// 動作モードセット
            // 初期化
            temp_time = 0.0f;
            temp      = (float)BUN_FADEIN/60.0f;

            // 伸びる前で表示
            while(temp_time < temp)
            {
                // Cells fade their frames in wherever they were last placed. On the first split
                // that is their grid cell from Awake; after a Tougou it is the full board
                // rectangle.
                for(i = 0 ; i < bunbox.Length ; ++i)
                {
                    bunbox[i].SetFrameAlpha ( temp_time / temp );
                }
                yield return null;
                temp_time += Time.deltaTime;
            }

            for(i = 0 ; i < bunbox.Length ; ++i)
            {
                bunbox[i].SetFrameAlpha ( 1.0f );
            }

            // 伸びる後で表示
            temp_time = 0.0f;
            temp      = (float)BUN_SPEED/60.0f;

            while(temp_time < temp)
            {
                for(i = 0 ; i < bunbox.Length ; ++i)
                {
                    // Each frame interpolates every cell from the board rectangle to its grid cell
                    // as value += (target - value) * r. The start Y and height come from
                    // SilverCalc.AdjustH, while the targets use AdjustY. Example: for i = 6 at r =
                    // 0.5, source X is halfway from 96 to 164.
                    x = SilverCalc.AdjustX( BOX_X , true);
                    y = (-1.0f) * SilverCalc.AdjustH( BOX_Y );
                    w = SilverCalc.AdjustX( BOX_W , true);
                    h = SilverCalc.AdjustH( BOX_H );
                    x += (SilverCalc.AdjustX( 100 + 32 * (i % BUN_SIZE) , true) - x)*temp_time/temp;
                    y += ((-1.0f) * SilverCalc.AdjustY( 120+ 64 * (i / BUN_SIZE) , true) - y)*temp_time/temp;
                    w += (SilverCalc.AdjustX( 25, true) - w)*temp_time/temp;
                    h += (SilverCalc.AdjustY( 49, true) - h)*temp_time/temp;
                    bunbox[i].SetPos ( new Vector2( x , y ) );
                    bunbox[i].SetSize ( new Vector2( w, h ) );
                }
                yield return null;
                temp_time += Time.deltaTime;
            }
            // Snaps to the exact grid because the loop may stop with r just under 1. MODE_BUNRETSU
            // is left set, so the grid stays shown and SetDraw2 can flash cells until Tougou runs.
            for(i = 0 ; i < bunbox.Length ; ++i)
            {
                bunbox[i].SetPos  ( new Vector2( SilverCalc.AdjustX( 100 + 32 * (i % 4),true ), -1f * SilverCalc.AdjustY( 120+ 64 * (i / 4) ,true ) ) );
                bunbox[i].SetSize ( new Vector2( SilverCalc.AdjustX( 25 ,true), SilverCalc.AdjustY( 49 ,true) ) );
            }
        }	
    }

    // 文字数戻し(繋げる)
    IEnumerator Tougou() {
        float temp_time;						// 文字数繋げるタイム
        float temp;								// 文字数繋げるテンプ
        float x;								// 位置X
        float y;								// 位置Y
        float w;								// サイズW
        float h;								// サイズH
        int i;									// Counter

        // Merging only happens from the split state; otherwise the event does nothing.
        if((act_mode & MODE_BUNRETSU) == MODE_BUNRETSU)
        {
            // MODE_TOUGOU is set alongside MODE_BUNRETSU, and Update shows the cells while either
            // bit is set.
            act_mode |= MODE_TOUGOU;				// 動作モードセット
            // 初期化
            temp_time = 0.0f;
            temp      = (float)BUN_SPEED/60.0f;

            // 繋がる前で表示
            while(temp_time < temp)
            {
                for(i = 0 ; i < bunbox.Length ; ++i)
                {
                    // This reverses the interpolation in Bunretsu: each cell starts at its grid
                    // cell and moves toward the board rectangle over 10/60 s.
                    x = SilverCalc.AdjustX( 100 + 32 * (i % BUN_SIZE), true );
                    y = (-1.0f) * SilverCalc.AdjustY( 120+ 64 * (i / BUN_SIZE), true );
                    w = SilverCalc.AdjustX( 25, true );
                    h = SilverCalc.AdjustY( 49, true );
                    x += (SilverCalc.AdjustX( BOX_X , true) - x)*temp_time/temp;
                    y += (-1.0f * SilverCalc.AdjustH( BOX_Y ) - y)*temp_time/temp;
                    w += (SilverCalc.AdjustX( BOX_W , true) - w)*temp_time/temp;
                    h += (SilverCalc.AdjustH( BOX_H ) - h)*temp_time/temp;
                    bunbox[i].SetPos ( new Vector2( x , y ) );
                    bunbox[i].SetSize ( new Vector2( w, h ) );
                }
                yield return null;
                temp_time += Time.deltaTime;
            }

            for(i = 0 ; i < bunbox.Length ; ++i)
            {
                bunbox[i].SetPos ( new Vector2( SilverCalc.AdjustX( BOX_X ,true), -1.0f * SilverCalc.AdjustY ( BOX_Y , true ) ) );
                bunbox[i].SetSize ( new Vector2( SilverCalc.AdjustX( BOX_W,true ), SilverCalc.AdjustY ( BOX_H ,true) ) );
            }

            // 繋げた状態で表示
            // 初期化
            temp_time = 0.0f;
            temp      = (float)BUN_FADEIN/60.0f;

            // With all cells stacked on the board rectangle, their frames fade from 1 to 0 over
            // 10/60 s. Both bits are then cleared, so Update hides the cells and, if no other bit
            // remains, shows the resting box again.
            while(temp_time < temp)
            {
                for(i = 0 ; i < bunbox.Length ; ++i)
                {
                    bunbox[i].SetFrameAlpha ( 1.0f - temp_time / temp );
                }
                yield return null;
                temp_time += Time.deltaTime;
            }

            for(i = 0 ; i < bunbox.Length ; ++i)
            {
                bunbox[i].SetFrameAlpha ( 0.0f );
            }
            act_mode &= ~MODE_BUNRETSU;				// 動作モード解除
            act_mode &= ~MODE_TOUGOU;				// 動作モード解除
        }
    }

    // BGの描画
    public void DrawBG( byte gSoundCallback ) {
        // Each event byte starts a new coroutine without stopping earlier ones, so repeated events
        // can run the same effect several times at once. Bytes with no matching case are ignored.
        byte op = gSoundCallback;
        switch(op)
        {
            case (byte)BGM_EVENT.EV_BOU:
                // The three stretch strengths are 16, 32 and 64 source units. At 64, box 0 reaches
                // 192 wide by 128 tall at the peak.
                StartCoroutine ( Sinsyuku(16) );
                break;
            case (byte)BGM_EVENT.EV_BOU_KYO:
                StartCoroutine ( Sinsyuku(32) );
                break;
            case (byte)BGM_EVENT.EV_BOU_SUI:
                StartCoroutine ( Sinsyuku(64) );
                break;
            case (byte)BGM_EVENT.EV_ZOOM:
                StartCoroutine ( ZoomDown() );
                break;
            case (byte)BGM_EVENT.EV_UTSULI:
                StartCoroutine ( SetDraw() );
                break;
            case (byte)BGM_EVENT.EV_CBOX:
                StartCoroutine ( Bunretsu() );
                break;
            case (byte)BGM_EVENT.EV_DANKI:
                StartCoroutine ( Tougou() );
                break;
            case (byte)BGM_EVENT.EV_BOXON1:
            case (byte)BGM_EVENT.EV_BOXON2:
            case (byte)BGM_EVENT.EV_BOXON3:
            case (byte)BGM_EVENT.EV_BOXON4:
            case (byte)BGM_EVENT.EV_BOXON5:
            case (byte)BGM_EVENT.EV_BOXON6:
            case (byte)BGM_EVENT.EV_BOXON7:
            case (byte)BGM_EVENT.EV_BOXON8:
            case (byte)BGM_EVENT.EV_BOXON9:
            case (byte)BGM_EVENT.EV_BOXON10:
            case (byte)BGM_EVENT.EV_BOXON11:
            case (byte)BGM_EVENT.EV_BOXON12:
            case (byte)BGM_EVENT.EV_BOXON13:
            case (byte)BGM_EVENT.EV_BOXON14:
            case (byte)BGM_EVENT.EV_BOXON15:
            case (byte)BGM_EVENT.EV_BOXON16:
                // The cell index is the event's byte value minus the byte value of EV_BOXON1.
                StartCoroutine ( SetDraw2(gSoundCallback - (byte)BGM_EVENT.EV_BOXON1) );
                break;
        }
    }

    // 更新
    void Update()
    {
        // Position is reapplied every frame, so a change to newUI takes effect on the next Update.
        if(BackGroundManager.Instance.newUI)
        {
            transform.localPosition = new Vector3(0, -180, 0);
        }
        else{
            transform.localPosition = new Vector3(0, 0, 0);
        }

        //----------------------------------------
        // 動作モード有
        //----------------------------------------
        if((act_mode & MODE_SINSYUKU) == MODE_SINSYUKU)
        {
            // 振動枠を表示する
            for(int i = 0 ; i < BOX_MAX ; ++i)
            {
                // Each group's visibility follows its bit every frame, and none of the coroutines
                // call Visible. Clearing a bit therefore hides that group on the next Update.
                sinbox[i].Visible ( true );
            }
        }
        else
        {
            // 振動枠を表示しない
            for(int i = 0 ; i < BOX_MAX ; ++i)
            {
                sinbox[i].Visible ( false );
            }
        }

        // ズーム
        if((act_mode & MODE_ZOOM_DOWN) == MODE_ZOOM_DOWN)
        {
            // ズーム枠を表示する
            for(int i = 0 ; i < ZOOM_BOX_MAX ; ++i)
            {
                zoombox[i].Visible ( true );
            }
        }
        else
        {
            // ズーム枠を表示しない
            for(int i = 0 ; i < ZOOM_BOX_MAX ; ++i)
            {
                zoombox[i].Visible ( false );
            }
        }

        // うっすら枠
        if((act_mode & MODE_DRAW_BOX) == MODE_DRAW_BOX)
        {
            // うっすら枠を表示する
            drawbox.Visible ( true );
        }
        else
        {
            // うっすら枠を表示しない
            drawbox.Visible ( false );
        }

        // 文字数分け
        if(((act_mode & MODE_BUNRETSU) == MODE_BUNRETSU)||((act_mode & MODE_TOUGOU) == MODE_TOUGOU))
        {
            // 文字数分け枠を表示する
            for(int i = 0 ; i < BUNRETSU_MAX ; ++i)
            {
                bunbox[i].Visible ( true );
            }
        }
        else
        {
            // 文字数分け枠を表示しない
            for(int i = 0 ; i < BUNRETSU_MAX ; ++i)
            {
                bunbox[i].Visible ( false );
            }
        }

        //----------------------------------------
        // 動作モード無
        //----------------------------------------
        if(act_mode == MODE_NO_ACTION)
        {
            // 通常枠を表示する
            box.Visible ( true );
        }
        else
        {
            // 通常枠を表示しない
            box.Visible ( false );
        }
    }

    // 終了
    void OnDestroy () {
        // Replaces the DrawBG callback registered in Awake with null when this object is
        // destroyed.
        BGMManager.SetSoundCallBack( null );
    }

}
