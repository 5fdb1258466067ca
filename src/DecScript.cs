using System;
using TELRIMEX;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Sets up chapter-wide state and registers every scene event with ScriptManager. Nothing runs
	/// until Launch starts event 0.
	/// </summary>
	private void Awake()
	{
		// Loads this chapter's dialogue first, in the same Awake as the rest of the setup.
		MessageManager.LoadFromJson("DecMessage");
		// Byte.MaxValue gives an alpha of 255, so the frame is fully opaque. This red is the same
		// value as the first theme colour below.
		FilmWindowManager.SetFrameColor(new Color32(150, 0, 0, byte.MaxValue));
		// All four components are 1, so the lock-on cursor is opaque white.
		FilmWindowManager.SetLockonCursorColor(new Color(1f, 1f, 1f, 1f));
		// The chapter's story flags are set up before any event is registered or launched.
		FlagManager.Init(36, 36);
		// The three theme colours are all fully opaque.
		ColorManager.SetColor(new Color32(150, 0, 0, byte.MaxValue), new Color32(57, 132, 4, byte.MaxValue), new Color32(0, 55, byte.MaxValue, byte.MaxValue));
		// Resources.Load returns null if the prefab is missing from a Resources folder. The cast
		// then passes null, and Unity's Instantiate throws. The face manager keeps the position
		// stored in the prefab.
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Chapter/Dec_FaceManager", typeof(GameObject)) as GameObject);
		// The background is placed at the world origin with no rotation, whatever transform its
		// prefab stores.
		UnityEngine.Object.Instantiate(Resources.Load("Chapter/DEC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		// Each event is registered under a fixed number, and the script runner starts events by
		// that number alone. Renumbering or reusing a number sends the call to a different event.
		// Numbers 0 to 99 are each used once here.
		ScriptManager.AddFunc(() => this.EV_INIT(), 0);
		ScriptManager.AddFunc(() => this.EV_LOAD(), 1);
		ScriptManager.AddFunc(() => this.P01S01_EVENT(), 2);
		ScriptManager.AddFunc(() => this.P01S02_EVENT(), 3);
		ScriptManager.AddFunc(() => this.P01S03_EVENT(), 4);
		ScriptManager.AddFunc(() => this.P01S05_EVENT(), 5);
		ScriptManager.AddFunc(() => this.P02S01_EVENT(), 6);
		ScriptManager.AddFunc(() => this.P02S02_EVENT(), 7);
		ScriptManager.AddFunc(() => this.P02S03_EVENT(), 8);
		ScriptManager.AddFunc(() => this.P02S03_MORIKAWAPOINT_EVENT(), 9);
		ScriptManager.AddFunc(() => this.P02S03_HACHISUKAPOINT_EVENT(), 10);
		ScriptManager.AddFunc(() => this.P02S03_POLICEPOINT_EVENT(), 11);
		ScriptManager.AddFunc(() => this.P02S03_TUNNELOPEN_JUDGE_EVENT(), 12);
		ScriptManager.AddFunc(() => this.P02S03_FLUSH_EVENT(), 13);
		ScriptManager.AddFunc(() => this.P02S04_ZANRYUPOINT_EVENT(), 14);
		ScriptManager.AddFunc(() => this.P02S04_IKIDOMARI_EVENT(), 15);
		ScriptManager.AddFunc(() => this.P02S03_KS_SPEAK_EVENT(), 16);
		ScriptManager.AddFunc(() => this.P02S03_SM_SPEAK_EVENT(), 17);
		ScriptManager.AddFunc(() => this.P02S03_TZ_SPEAK_EVENT(), 18);
		ScriptManager.AddFunc(() => this.P02S03_MR_SPEAK_EVENT(), 19);
		ScriptManager.AddFunc(() => this.P03S01_EVENT(), 20);
		ScriptManager.AddFunc(() => this.P03S01_FIFO_EVENT(), 21);
		ScriptManager.AddFunc(() => this.P04S01_EVENT(), 22);
		ScriptManager.AddFunc(() => this.P04S02_EVENT(), 23);
		ScriptManager.AddFunc(() => this.P04S04_EVENT(), 24);
		ScriptManager.AddFunc(() => this.P04S04_MAIL_EVENT(), 25);
		ScriptManager.AddFunc(() => this.P04S04_DVDMAN_EVENT(), 26);
		ScriptManager.AddFunc(() => this.P04S04_TELCONTACT_EVENT(), 27);
		ScriptManager.AddFunc(() => this.P04S04_TELCALL_EVENT(), 28);
		ScriptManager.AddFunc(() => this.P04S05_EVENT(), 29);
		ScriptManager.AddFunc(() => this.P04S05_1F_DUMMY_EVENT(), 30);
		ScriptManager.AddFunc(() => this.P04S05_TOKIOPOINT_EVENT(), 31);
		ScriptManager.AddFunc(() => this.P04S05_ZANRYUPOINT_EVENT(), 32);
		ScriptManager.AddFunc(() => this.P04S05_KAZUATE_EVENT(), 33);
		ScriptManager.AddFunc(() => this.P04S05_FALL_EVENT(), 34);
		ScriptManager.AddFunc(() => this.P04S05_1F_NORTH_ARRIVE_EVENT(), 35);
		ScriptManager.AddFunc(() => this.P04S05_1F_SOUTH_ARRIVE_EVENT(), 36);
		ScriptManager.AddFunc(() => this.P04S05_1F_EW1_ARRIVE_EVENT(), 37);
		ScriptManager.AddFunc(() => this.P04S05_1F_EW2_ARRIVE_EVENT(), 38);
		ScriptManager.AddFunc(() => this.P04S05_1F_CENTER_ARRIVE_EVENT(), 39);
		ScriptManager.AddFunc(() => this.P04S05_1F_NORTHCENTER_ARRIVE_EVENT(), 40);
		ScriptManager.AddFunc(() => this.P04S05_2FNW_EVENT(), 41);
		ScriptManager.AddFunc(() => this.P04S05_2FNE_EVENT(), 42);
		ScriptManager.AddFunc(() => this.P04S05_2FSW_EVENT(), 43);
		ScriptManager.AddFunc(() => this.P04S05_2FSE_EVENT(), 44);
		ScriptManager.AddFunc(() => this.P04S05_SHOPOPEN_JUDGE_EVENT(), 45);
		ScriptManager.AddFunc(() => this.P04S05_2FSHOKASEN_EVENT(), 46);
		ScriptManager.AddFunc(() => this.P04S05_TO2F_EVENT(), 47);
		ScriptManager.AddFunc(() => this.P04S05_TO1F_EVENT(), 48);
		ScriptManager.AddFunc(() => this.P04S05_VABISTART_EVENT(), 49);
		ScriptManager.AddFunc(() => this.P04S05_TK_SPEAK_EVENT(), 50);
		ScriptManager.AddFunc(() => this.P05S01_EVENT(), 51);
		ScriptManager.AddFunc(() => this.P05S02_EVENT(), 52);
		ScriptManager.AddFunc(() => this.P05S03_EVENT(), 53);
		ScriptManager.AddFunc(() => this.P05S03_AYAMEPOINT_EVENT(), 54);
		ScriptManager.AddFunc(() => this.P05S03_PCPOINT_EVENT(), 55);
		ScriptManager.AddFunc(() => this.P05S03_CLOSETCONTACT_EVENT(), 56);
		ScriptManager.AddFunc(() => this.P05S03_CLOSETPOINT_EVENT(), 57);
		ScriptManager.AddFunc(() => this.P05S03_SM_SPEAK_EVENT(), 58);
		ScriptManager.AddFunc(() => this.P05S03_AY_SPEAK_EVENT(), 59);
		ScriptManager.AddFunc(() => this.P05S04_EVENT(), 60);
		ScriptManager.AddFunc(() => this.P05S04_HACHISUKAPOINT_EVENT(), 61);
		ScriptManager.AddFunc(() => this.P06S01_B_CREATE_EVENT(), 62);
		ScriptManager.AddFunc(() => this.P06S01_R_CREATE_EVENT(), 63);
		ScriptManager.AddFunc(() => this.P06S01_EVENT(), 64);
		ScriptManager.AddFunc(() => this.P06S01_SHELTER_ENTER_EVENT(), 65);
		ScriptManager.AddFunc(() => this.P06S01_SHELTER_EXIT_EVENT(), 66);
		ScriptManager.AddFunc(() => this.P06S01_SH1_ENTER_EVENT(), 67);
		ScriptManager.AddFunc(() => this.P06S01_SH2_ENTER_EVENT(), 68);
		ScriptManager.AddFunc(() => this.P06S01_SH3_ENTER_EVENT(), 69);
		ScriptManager.AddFunc(() => this.P06S01_SH4_ENTER_EVENT(), 70);
		ScriptManager.AddFunc(() => this.P06S01_SH5_ENTER_EVENT(), 71);
		ScriptManager.AddFunc(() => this.P06S01_SH6_ENTER_EVENT(), 72);
		ScriptManager.AddFunc(() => this.P06S01_SH7_ENTER_EVENT(), 73);
		ScriptManager.AddFunc(() => this.P06S01_SH8_ENTER_EVENT(), 74);
		ScriptManager.AddFunc(() => this.P06S01_SUMIO_MES_EVENT(), 75);
		ScriptManager.AddFunc(() => this.P06S01_KODOMO_1_EVENT(), 76);
		ScriptManager.AddFunc(() => this.P06S01_KODOMO_2_EVENT(), 77);
		ScriptManager.AddFunc(() => this.P06S01_KODOMO_3_EVENT(), 78);
		ScriptManager.AddFunc(() => this.P06S01_SUMIO_JOIN_EVENT(), 79);
		ScriptManager.AddFunc(() => this.P06S01_SM_SPEAK_EVENT(), 80);
		ScriptManager.AddFunc(() => this.P06S01_AYAMEPOINT_EVENT(), 81);
		ScriptManager.AddFunc(() => this.P06S01_B_RELEASE_EVENT(), 82);
		ScriptManager.AddFunc(() => this.P06S01_R_RELEASE_EVENT(), 83);
		ScriptManager.AddFunc(() => this.P06S02_EVENT(), 84);
		ScriptManager.AddFunc(() => this.P07S01_EVENT(), 85);
		ScriptManager.AddFunc(() => this.P07S01_KAMUIPOINT_EVENT(), 86);
		ScriptManager.AddFunc(() => this.P07S01_KAMUI_FADE_EVENT(), 87);
		ScriptManager.AddFunc(() => this.P07S01_SKPOINT_EVENT(), 88);
		// Events 89 to 99 run on this separate DecScript_P01S04 instance instead of on this
		// component. The lambdas capture it, so the same instance serves every call to those
		// numbers.
		DecScript_P01S04 p01s04Script = new DecScript_P01S04();
		ScriptManager.AddFunc(() => p01s04Script.P01S04_EVENT(), 89);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_MOVESTART_EVENT(), 90);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_CENTER_ARRIVE_EVENT(), 91);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_CENTER_LEAVE_EVENT(), 92);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_NOTICE_EVENT(), 93);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_TARGET_FIND_EVENT(), 94);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_KM_APPROACH_EVENT(), 95);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_SK_BODY_FIND_EVENT(), 96);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_IN_MOVE_EVENT(), 97);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_IN_BODY_FIND_EVENT(), 98);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_OPERATE_FAIL_EVENT(), 99);
	}

	public void Launch()
	{
		// Starts the chapter through the number registered for EV_INIT above. That lookup only
		// works after Awake has run.
		ScriptManager.ExecFunc(0);
	}
}
