/*
 * Sets up one chapter when its object wakes: Awake loads the chapter's messages, creates the face,
 * mail and background prefabs, sets mail, film-window and color options, sizes the flag store and
 * registers each scenario, mail and object routine with ScriptManager under a fixed integer index.
 * Launch starts the chapter by index alone, so it relies on Awake having registered index 1 first.
 * The nested FlagManager gives the chapter's own names to the flag slots those routines share.
 */
using TELRIMEX;
using UnityEngine;
using UnityEngine.UI;

public partial class RDEScript : MonoBehaviour, ISilverChapter {

    private void Awake() {
        MessageManager.LoadFromJson("RDEMessage");
        // Resources.Load finds the prefab by its path under a Resources folder; if the path is
        // missing it returns null, the as-cast keeps null, and Instantiate then throws, so a
        // renamed prefab stops Awake at this line.
        Instantiate(Resources.Load("Chapter/RDE_FaceManager", typeof(GameObject)) as GameObject);
        Instantiate(Resources.Load("Desktop/Mail/RDE_MailManager", typeof(GameObject)) as GameObject);
        MailManager.SetDifferenceNum(47);
        MailManager.SetIsTuto(true);
        // Color32 takes byte channels from 0 to 255, so (150, 0, 0, 255) is an opaque dark red,
        // while Color below takes floats from 0 to 1, so (1, 1, 1, 1) is opaque white.
        FilmWindowManager.SetFrameColor(new Color32(150, 0, 0, 255));
        FilmWindowManager.SetLockonCursorColor(new Color(1, 1, 1, 1));
        ColorManager.SetColor(new Color32(150, 0, 0, 255), new Color32(57, 132, 4, 255), new Color32(0, 55, 255, 255));
        // The background is placed at the world origin with no rotation, whereas the two prefabs
        // above keep the position and rotation stored in the prefab.
        Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
        // Inside this class the name FlagManager resolves to the nested private class below, so
        // this calls the static Init it inherits from global::FlagManager.
        FlagManager.Init(1, 55);
        // Each routine is stored under the number given here, and ExecFunc later runs a routine by
        // that number, not by its name: Launch's ExecFunc(1) runs R1_TUTO. Changing a number
        // changes which routine every caller of that number reaches.
        ScriptManager.AddFunc(DEBUG, 0);
        ScriptManager.AddFunc(R1_TUTO, 1);
        ScriptManager.AddFunc(R1_TUTO_1, 2);
        ScriptManager.AddFunc(R1_TUTO_2, 3);
        ScriptManager.AddFunc(R1_SCENE1_3, 4);
        ScriptManager.AddFunc(R1_SCENE1_4, 5);
        ScriptManager.AddFunc(R1_SCENE1_5, 6);
        ScriptManager.AddFunc(R1_SCENE1_6, 7);
        ScriptManager.AddFunc(R1_START2, 8);
        ScriptManager.AddFunc(R1_SCENE2_1, 9);
        ScriptManager.AddFunc(R1_SCENE2_2, 10);
        ScriptManager.AddFunc(R1_SCENE2_2_2, 11);
        ScriptManager.AddFunc(R1_SCENE2_3, 12);
        ScriptManager.AddFunc(R1_SCENE2_4, 13);
        ScriptManager.AddFunc(R1_START3, 14);
        ScriptManager.AddFunc(R1_SCENE3_1, 15);
        ScriptManager.AddFunc(R1_SCENE3_2, 16);
        ScriptManager.AddFunc(R1_SCENE3_3, 17);
        ScriptManager.AddFunc(R1_SCENE3_4, 18);
        ScriptManager.AddFunc(R1_START4, 19);
        ScriptManager.AddFunc(R1_SCENE4_1, 20);
        ScriptManager.AddFunc(R1_SCENE4_1_2, 21);
        ScriptManager.AddFunc(R1_SCENE4_2, 22);
        ScriptManager.AddFunc(R1_START5, 23);
        ScriptManager.AddFunc(R1_SCENE5_1, 24);
        ScriptManager.AddFunc(R1_SCENE5_1_2, 25);
        ScriptManager.AddFunc(R1_SCENE5_2, 26);
        ScriptManager.AddFunc(R1_SCENE5_3, 27);
        ScriptManager.AddFunc(R1_SCENE5_4, 28);
        ScriptManager.AddFunc(R1_SCENE5_5, 29);
        // From here the mail routines are numbered in an order that does not follow their names:
        // R1_SMAIL_02 gets 49 and R1_SMAIL_01 gets 50, so the number has to be looked up rather
        // than derived from the name.
        ScriptManager.AddFunc(R1_SCENE5_5_2, 30);
        ScriptManager.AddFunc(R1_START6, 31);
        ScriptManager.AddFunc(R1_SCENE6_1, 32);
        ScriptManager.AddFunc(R1_SCENE6_1_2, 33);
        ScriptManager.AddFunc(R1_SCENE6_2, 34);
        ScriptManager.AddFunc(R1_SCENE6_3, 35);
        ScriptManager.AddFunc(R1_START7, 36);
        ScriptManager.AddFunc(R1_SCENE7_1, 37);
        ScriptManager.AddFunc(R1_SCENE7_1_2, 38);
        ScriptManager.AddFunc(R1_START8, 39);
        ScriptManager.AddFunc(R1_SCENE8_1, 40);
        ScriptManager.AddFunc(R1_SCENE8_1_2, 41);
        ScriptManager.AddFunc(R1_SCENE8_2, 42);
        ScriptManager.AddFunc(R1_SCENE8_3, 43);
        ScriptManager.AddFunc(R1_START9, 44);
        ScriptManager.AddFunc(R1_SCENE9_1, 45);
        ScriptManager.AddFunc(R1_SCENE9_1_2, 46);
        ScriptManager.AddFunc(R1_SCENE9_1_3, 47);
        ScriptManager.AddFunc(R1_SCENE9_1_4, 48);
        ScriptManager.AddFunc(R1_SMAIL_02, 49);
        ScriptManager.AddFunc(R1_SMAIL_01, 50);
        ScriptManager.AddFunc(R1_MAIL_08_5, 51);
        ScriptManager.AddFunc(R1_MAIL_08_2, 52);
        ScriptManager.AddFunc(R1_MAIL_08, 53);
        ScriptManager.AddFunc(R1_SMAIL_03, 54);
        ScriptManager.AddFunc(R1_MAIL_11, 55);
        ScriptManager.AddFunc(R1_SMAIL_04, 56);
        ScriptManager.AddFunc(R1_SMAIL_05, 57);
        ScriptManager.AddFunc(R1_MAIL_17, 58);
        ScriptManager.AddFunc(R1_MAIL_16, 59);
        ScriptManager.AddFunc(R1_SMAIL_06, 60);
        ScriptManager.AddFunc(R1_MAIL_24, 61);
        ScriptManager.AddFunc(R1_MAIL_24_5, 62);
        ScriptManager.AddFunc(R1_SMAIL_07, 63);
        ScriptManager.AddFunc(R1_MAIL_28, 64);
        ScriptManager.AddFunc(R1_SMAIL_08, 65);
        ScriptManager.AddFunc(R1_SMAIL_10, 66);
        ScriptManager.AddFunc(R1_SMAIL_09, 67);
        ScriptManager.AddFunc(R1_MAIL_35, 68);
        ScriptManager.AddFunc(R1_MAIL_34, 69);
        ScriptManager.AddFunc(R1_SMAIL_11, 70);
        ScriptManager.AddFunc(R1_MAIL_01, 71);
        ScriptManager.AddFunc(R1_MAIL_02, 72);
        ScriptManager.AddFunc(R1_MAIL_00, 73);
        ScriptManager.AddFunc(R1_MAIL_0B, 74);
        ScriptManager.AddFunc(R1_MAIL_0C, 75);
        ScriptManager.AddFunc(R1_MAIL_03, 76);
        ScriptManager.AddFunc(R1_MAIL_04, 77);
        ScriptManager.AddFunc(R1_MAIL_05, 78);
        ScriptManager.AddFunc(R1_MAIL_06, 79);
        ScriptManager.AddFunc(R1_MAIL_06_2, 80);
        ScriptManager.AddFunc(R1_MAIL_07, 81);
        ScriptManager.AddFunc(R1_MAIL_09, 82);
        ScriptManager.AddFunc(R1_MAIL_10, 83);
        ScriptManager.AddFunc(R1_MAIL_12, 84);
        ScriptManager.AddFunc(R1_MAIL_13, 85);
        ScriptManager.AddFunc(R1_MAIL_15, 86);
        ScriptManager.AddFunc(R1_MAIL_18, 87);
        ScriptManager.AddFunc(R1_MAIL_20, 88);
        ScriptManager.AddFunc(R1_MAIL_21, 89);
        ScriptManager.AddFunc(R1_MAIL_22, 90);
        ScriptManager.AddFunc(R1_MAIL_23, 91);
        ScriptManager.AddFunc(R1_MAIL_25, 92);
        ScriptManager.AddFunc(R1_MAIL_26, 93);
        ScriptManager.AddFunc(R1_MAIL_27, 94);
        ScriptManager.AddFunc(R1_MAIL_29, 95);
        ScriptManager.AddFunc(R1_MAIL_32, 96);
        ScriptManager.AddFunc(R1_MAIL_33, 97);
        ScriptManager.AddFunc(R1_MAIL_36, 98);
        ScriptManager.AddFunc(R1_MAIL_37, 99);
        ScriptManager.AddFunc(R1_MAIL_38, 100);
        // The last registrations, 101 to 107, are the chat, object and load routines, numbered
        // after all the mail routines.
        ScriptManager.AddFunc(R1_CHAT_01, 101);
        ScriptManager.AddFunc(R1_COMPUTER, 102);
        ScriptManager.AddFunc(R1_SUISOU, 103);
        ScriptManager.AddFunc(R1_TELEPHONE, 104);
        ScriptManager.AddFunc(R1_WINDOW, 105);
        ScriptManager.AddFunc(R1_COM_MANU, 106);
        ScriptManager.AddFunc(R1_LOAD, 107);
        // Start (RDEScript.TyphoonNight.cs) is routine 18, scene 3-4, which ScriptManager runs: the script stays
        // disabled so that the engine does not also start it as the chapter loads.
        enabled = false;
    }

    /// <summary>
    /// Launch runs routine 1, R1_TUTO, through ScriptManager rather than calling it directly, so
    /// the chapter always begins from whatever is stored under index 1.
    /// </summary>
    public void Launch() {
        ScriptManager.ExecFunc(1);
    }

    // FlagManager with the names this chapter's routines give its slots: the story value
    // (RDEConst.SCENE_FLAG) and the mail operation flag (RDEConst.MAIL_SOUSA_FLAG).
    private class FlagManager : global::FlagManager {
        public static class FLAG {
            public const int SystemFlag = RDEConst.SCENE_FLAG;
            public const int MenuCancel = RDEConst.MAIL_SOUSA_FLAG;
        }

        /// <summary>
        /// SF1_SCENARIO has the same value as FLAG.SystemFlag, so both names address one slot, and
        /// a write through either name is read through the other.
        /// </summary>
        public static class SF1_FLAG {
            public const int SF1_SCENARIO = RDEConst.SCENE_FLAG;
        }
    }
    
}
