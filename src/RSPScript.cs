/*
 * Sets up the second chapter of the Shiro arc. Awake loads the chapter's messages, creates its
 * face and mail manager prefabs and its background, and sets the mail, frame, cursor, flag and
 * color state. It then registers the scene, mail and object routines with ScriptManager under
 * fixed integer indices, which are what ExecFunc takes. Launch starts play by running index 1. The
 * nested FlagManager lets this class reach the story flag as FlagManager.FLAG.SYSTEM, which
 * resolves to RSPConst.R2_SCENE_FLAG.
 */
using UnityEngine;
using TELRIMEX;

/// シロ編の2章
public partial class RSPScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Unity calls Awake when the object loads. Launch relies on the routine table filled here,
    /// since ExecFunc(1) needs R2_START already registered at index 1.
    /// </summary>
    void Awake ()
    {
        // メッセージを登録
        MessageManager.LoadFromJson ("RSPMessage");

        // プレハブ読み込みと生成
        GameObject prefab = Instantiate (Resources.Load ("Chapter/RSP_FaceManager", typeof(GameObject))) as GameObject;
        GameObject mailManager = Instantiate (Resources.Load ("Desktop/Mail/RSP_MailManager", typeof(GameObject))) as GameObject;

        //----------------------------------------

        // メールの差分を設定
        MailManager.SetDifferenceNum (49);
        
        // 背景の初期化
        FilmWindowManager.SetFrameColor ( new Color ( 0.0f, 0.0f, 0.0f, 255.0f ) );
        // Unity color components run from 0 to 1, so this is a mostly blue color with alpha 0.5,
        // drawing the lockon cursor half transparent.
        FilmWindowManager.SetLockonCursorColor ( new Color ( 0.125f, 0.125f, 1.0f, 0.50f ) );

        // フラグを初期化
        FlagManager.Init(2, 40 );

        // カラーを設定
        ColorManager.SetColor ( new Color32 (130, 105, 0, 255), new Color32 (133, 118, 1, 255), new Color32 (255, 200, 0, 255) );

        // プレイチャプター背景
        Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject))as GameObject,Vector3.zero,Quaternion.identity);

        // 関数ポインタを追加
        ScriptManager.AddFunc(DEBUG , 0 );
        // Index 1 holds the chapter's entry routine, the one Launch runs.
        ScriptManager.AddFunc(R2_START , 1 );
        ScriptManager.AddFunc(R2_SCENE1_1, 2);
        ScriptManager.AddFunc(R2_SCENE1_1_2, 3);
        ScriptManager.AddFunc(R2_SCENE1_2, 4);
        // Each R2_STARTn opens a block and is followed by its scene routines in order: START2 is
        // at 5, START3 at 10, START4 at 21, START5 at 28, START6 at 35 and START7 at 44.
        ScriptManager.AddFunc(R2_START2, 5);
        ScriptManager.AddFunc(R2_SCENE2_1, 6);
        ScriptManager.AddFunc(R2_SCENE2_1_2, 7);
        ScriptManager.AddFunc(R2_SCENE2_2, 8);
        ScriptManager.AddFunc(R2_SCENE2_3, 9);
        ScriptManager.AddFunc(R2_START3, 10);
        ScriptManager.AddFunc(R2_SCENE3_1, 11);
        ScriptManager.AddFunc(R2_SCENE3_1_2, 12);
        ScriptManager.AddFunc(R2_SCENE3_1_3, 13);
        ScriptManager.AddFunc(R2_SCENE3_1_4, 14);
        ScriptManager.AddFunc(R2_SCENE3_2, 15);
        ScriptManager.AddFunc(R2_SCENE3_3, 16);
        ScriptManager.AddFunc(R2_SCENE3_4, 17);
        ScriptManager.AddFunc(R2_SCENE3_5, 18);
        ScriptManager.AddFunc(R2_SCENE3_5_2, 19);
        ScriptManager.AddFunc(R2_SCENE3_6, 20);
        ScriptManager.AddFunc(R2_START4, 21);
        ScriptManager.AddFunc(R2_SCENE4_1, 22);
        ScriptManager.AddFunc(R2_SCENE4_2, 23);
        ScriptManager.AddFunc(R2_SCENE4_3, 24);
        ScriptManager.AddFunc(R2_SCENE4_4, 25);
        ScriptManager.AddFunc(R2_SCENE4_5, 26);
        ScriptManager.AddFunc(R2_SCENE4_5_2, 27);
        ScriptManager.AddFunc(R2_START5, 28);
        ScriptManager.AddFunc(R2_SCENE5_1, 29);
        ScriptManager.AddFunc(R2_SCENE5_1_2, 30);
        ScriptManager.AddFunc(R2_SCENE5_1_3, 31);
        ScriptManager.AddFunc(R2_SCENE5_1_4, 32);
        ScriptManager.AddFunc(R2_SCENE5_2, 33);
        ScriptManager.AddFunc(R2_SCENE5_3, 34);
        ScriptManager.AddFunc(R2_START6, 35);
        ScriptManager.AddFunc(R2_SCENE6_1, 36);
        ScriptManager.AddFunc(R2_SCENE6_1_2, 37);
        ScriptManager.AddFunc(R2_SCENE6_1_3, 38);
        ScriptManager.AddFunc(R2_SCENE6_2, 39);
        ScriptManager.AddFunc(R2_SCENE6_3, 40);
        ScriptManager.AddFunc(R2_SCENE6_3_2, 41);
        ScriptManager.AddFunc(R2_SCENE6_3_3 , 42);
        ScriptManager.AddFunc(R2_SCENE6_3_4 , 43);
        ScriptManager.AddFunc(R2_START7 , 44);
        ScriptManager.AddFunc(R2_SCENE7_1 , 45 );
        ScriptManager.AddFunc(R2_SCENE7_1_2 , 46 );
        ScriptManager.AddFunc(R2_SCENE7_1_3 , 47 );
        ScriptManager.AddFunc(R2_SCENE7_1_4 , 48 );
        ScriptManager.AddFunc(R2_SCENE7_2 , 49 );
        ScriptManager.AddFunc(R2_SCENE7_2_2 , 50 );
        ScriptManager.AddFunc(R2_SCENE7_2_3 , 51 );
        // From index 52 through 87 the routines are mail handlers, with SMAIL and MAIL entries
        // interleaved. A mail's index therefore follows its registration position, not its number:
        // R2_MAIL_03 is 54 while R2_MAIL_01 is 67.
        ScriptManager.AddFunc(R2_SMAIL_02 , 52 );
        ScriptManager.AddFunc(R2_SMAIL_01 , 53 );
        ScriptManager.AddFunc(R2_MAIL_03, 54 );
        ScriptManager.AddFunc(R2_SMAIL_03 , 55 );
        ScriptManager.AddFunc(R2_SMAIL_04 , 56 );
        ScriptManager.AddFunc(R2_MAIL_13, 57 );
        ScriptManager.AddFunc(R2_SMAIL_05 , 58 );
        ScriptManager.AddFunc(R2_MAIL_17, 59 );
        ScriptManager.AddFunc(R2_MAIL_18, 60 );
        ScriptManager.AddFunc(R2_SMAIL_06 , 61 );
        ScriptManager.AddFunc(R2_MAIL_22, 62 );
        ScriptManager.AddFunc(R2_SMAIL_07 , 63 );
        ScriptManager.AddFunc(R2_MAIL_23, 64 );
        ScriptManager.AddFunc(R2_SMAIL_08 , 65 );
        ScriptManager.AddFunc(R2_MAIL_28, 66 );
        ScriptManager.AddFunc (R2_MAIL_01 , 67 );
        ScriptManager.AddFunc (R2_MAIL_02 , 68 );
        ScriptManager.AddFunc (R2_MAIL_04 , 69 );
        ScriptManager.AddFunc (R2_MAIL_05 , 70 );
        ScriptManager.AddFunc (R2_MAIL_06 , 71 );
        ScriptManager.AddFunc (R2_MAIL_07 , 72 );
        ScriptManager.AddFunc (R2_MAIL_08 , 73 );
        ScriptManager.AddFunc (R2_MAIL_09 , 74 );
        ScriptManager.AddFunc (R2_MAIL_10 , 75 );
        ScriptManager.AddFunc (R2_MAIL_11 , 76 );
        ScriptManager.AddFunc (R2_MAIL_12 , 77 );
        ScriptManager.AddFunc (R2_MAIL_14 , 78 );
        ScriptManager.AddFunc (R2_MAIL_15 , 79 );
        ScriptManager.AddFunc (R2_MAIL_16 , 80 );
        ScriptManager.AddFunc (R2_MAIL_19 , 81 );
        ScriptManager.AddFunc (R2_MAIL_20 , 82 );
        ScriptManager.AddFunc (R2_MAIL_21 , 83 );
        ScriptManager.AddFunc (R2_MAIL_24 , 84 );
        ScriptManager.AddFunc (R2_MAIL_25 , 85 );
        ScriptManager.AddFunc (R2_MAIL_26 , 86 );
        ScriptManager.AddFunc (R2_MAIL_27 , 87 );
        // Indices 88 to 94 and 96 go to routines named for room objects and actions, such as the
        // computer, telephone, door and window.
        ScriptManager.AddFunc (R2_COMPUTER , 88 );
        ScriptManager.AddFunc (R2_TELEPHONE , 89 );
        ScriptManager.AddFunc (R2_SUISOU , 90 );
        ScriptManager.AddFunc (R2_DOOR , 91 );
        ScriptManager.AddFunc (R2_WINDOW , 92 );
        ScriptManager.AddFunc (R2_COM_MANU , 93 );
        ScriptManager.AddFunc (R2_LOAD , 94 );
        // R2_TEL_SE is registered at 96, directly after R2_LOAD at 94.
        ScriptManager.AddFunc (R2_TEL_SE , 96 );

    }

    /// <summary>
    /// Entry point required by ISilverChapter. It only dispatches to the routine registered at
    /// index 1, so Awake's registration must already have run.
    /// </summary>
    public void Launch ()
    {
        ScriptManager.ExecFunc (1);
    }

    // FlagManager with the name these routines give the story value, RSPConst.R2_SCENE_FLAG.
    private class FlagManager : global::FlagManager
    {
        /// <summary>
        /// Inside RSPScript the name FlagManager resolves to this nested class. Calls such as
        /// FlagManager.Init in Awake reach the base class's static members through it, while
        /// FlagManager.FLAG finds this nested FLAG first.
        /// </summary>
        public static class FLAG
        {
            /// <summary>
            /// Every use of FlagManager.FLAG.SYSTEM within RSPScript refers to
            /// RSPConst.R2_SCENE_FLAG, so changing the constant here changes which story value
            /// those uses read and write.
            /// </summary>
            public const int SYSTEM = RSPConst.R2_SCENE_FLAG;
        }
    }
}
