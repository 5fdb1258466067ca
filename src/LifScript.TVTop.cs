/*
 * Runs the TV tower observatory scene as coroutine steps on the partial LifScript. Scene_Start and
 * TVTop_ReOpen build the 3D window, and TVTop_Exit removes it and then hands off with
 * ExecFunc(105). TVClear records which of four camera directions was viewed, in flags 19 to 22.
 * TVTop_Check uses those flags to accept viewpoints 16, 10, 12 and 13, marks each one solved in
 * flags 15 to 18, and calls ExecFunc(102) once all four are set. TVTopGear plays the gear
 * sequence, holds the camera pose in values 10 and 9 while it runs, and sets flag 23, which
 * TVTop_ReOpen reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolneVik;
public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Full entry sequence: music, window, camera, conversation, fade-in and the opening line. Each
	/// yield return null returns control for one frame before the next step runs.
	/// </summary>
	public IEnumerator Scene_Start()
	{
		// フラグ初期化
		FlagManager.SetValue(20, 8);
		// その他のフラグ初期化
		FlagManager.SetValue(19, 2);
		FlagManager.SetValue(21, 1);
		// BGM準備
		BGMManager.Create("5BGMV");
		BGMManager.Get("5BGMV").Open();
		// 窓生成
		Window3DGeneric<int>.CreateB("LIF_SC_TVTOP");
		yield return null;
		// フォーカス高さ調整
		Common.WindowGeneric<int>.SetWH(288, 232);
		// The field is 1440 here and in TVTopGear, but 1024 in TVTop_ReOpen.
		Window3DGeneric<int>.CameraSetField(1440);
		// 会話準備
		FaceContact.SetStayViewPoint("KUSABI", -2);
		FaceContact.EventId("KUSABI", -1);
		// スクリーンFadeIn
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		// ロケーション設定
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_TVTOWER", "S_OBSERVATORY");
		// スクリーンIN
		SystemWindowManager.ScreenIn();
		// BGM再生
		BGMManager.Get("5BGMV").BGM_Play();
		yield return null;
		// Window開く
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// 前へ移動
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
		yield return null;
		// フラグリセット
		FlagManager.SetFlag(15, false);
		FlagManager.SetFlag(16, false);
		FlagManager.SetFlag(17, false);
		FlagManager.SetFlag(18, false);
		FlagManager.SetFlag(19, false);
		FlagManager.SetFlag(20, false);
		FlagManager.SetFlag(21, false);
		FlagManager.SetFlag(22, false);
		FlagManager.SetFlag(23, false);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemManager.TimeWait(60);
		yield return null;
		// 字幕表示
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S8_2_3A", "S8_2_4", false);
		yield return null;
		// 時間待ち
		SystemManager.TimeWait(400);
		yield return null;
		// 後ろへ移動
		Window3DGeneric<int>.CameraMoveToB(Camera3D.MoveOption.MOVE_BACK, true);
		yield return null;
		// 時間待ち
		SystemManager.TimeWait(120);
		yield return null;
		// 台詞
		MessageWindowManager.Speak("SRF_KS_S05P08S02_0000");
		yield return null;
		// 操作可能に
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		SilverMenu.Menu.MoveStop();
	}

	/// <summary>
	/// Takes the scene down in roughly the reverse order of Scene_Start. The window is closed
	/// before it is destroyed, and ExecFunc(105) runs only after the screen has faded out.
	/// </summary>
	public IEnumerator TVTop_Exit()
	{
		// BGM
		BGMManager.Get("5BGMV").FadeOut(60, 127);
		// 会話終了
		FaceContact.SetStayViewPoint("KUSABI", -1);
		FaceContact.FaceRelease("KUSABI");
		// WINDOWをEXIT
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// 窓破棄
		Window3DGeneric<int>.Destroy("LIF_SC_TVTOP");
		// ロケーション設定
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		// スクリーンOUT
		SystemWindowManager.ScreenOut();
		// スクリーンFadeOut
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// 3F
		ScriptManager.ExecFunc(105);
		yield return null;
	}

	/// <summary>
	/// Rebuilds the window for a return visit without restarting the music or replaying the opening
	/// camera moves, and starts the camera at viewpoint 0, direction 0.
	/// </summary>
	public IEnumerator TVTop_ReOpen()
	{
		// ロケーション設定
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_TVTOWER", "S_OBSERVATORY");
		// 窓生成
		Window3DGeneric<int>.CreateB("LIF_SC_TVTOP");
		yield return null;
		// フォーカス高さ調整
		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		// 会話準備
		FaceContact.SetStayViewPoint("KUSABI", -2);
		FaceContact.EventId("KUSABI", -1);
		// スクリーンFadeIn
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		SilverMenu.Menu.MoveStop();
		// The solved flags 15 to 18 outlive TVTop_Exit, so the symbol of each solved viewpoint is
		// hidden again on the new window. The symbol numbers 16, 10, 12 and 13 match the viewpoint
		// indices that TVTop_Check accepts.
		if (FlagManager.GetFlag(15))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(16, 0);
		}
		if (FlagManager.GetFlag(16))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);
		}
		if (FlagManager.GetFlag(17))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(12, 0);
		}
		if (FlagManager.GetFlag(18))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(13, 0);
		}
		//移動できるように
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		//TVを見た後ならStayで会えるように
		if (FlagManager.GetFlag(23))
		{
			// Flag 23 is set only at the end of TVTopGear and cleared in Scene_Start, so this call
			// runs only on re-entries after the gear sequence.
			ScriptManager.ExecFunc(99);
		}
		// Window開く
		Common.WindowGeneric<int>.Open();
		yield return null;
		// 操作可能に
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Judges the current viewpoint. Value 10 is written once here and only read below, so at most
	/// one branch matches per call. Viewpoints 2, 4, 5, 6, 8 and 14 always get the wrong-answer
	/// line and beep. An index that is not listed gets no message and goes straight to the
	/// completion test at the end.
	/// </summary>
	public IEnumerator TVTop_Check()
	{
		FlagManager.SetValue(10, Window3DGeneric<int>.GetCameraViewpointIndex());
		if (FlagManager.GetValue(10) == 2)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			// 時間待ち
			SystemManager.TimeWait(10);
			yield return null;
			//不正解ビープ
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		if (FlagManager.GetValue(10) == 4)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			SystemManager.TimeWait(10);
			yield return null;
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		if (FlagManager.GetValue(10) == 5)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			SystemManager.TimeWait(10);
			yield return null;
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		if (FlagManager.GetValue(10) == 6)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			SystemManager.TimeWait(10);
			yield return null;
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		//須受抗野動物園は8(2,0,0)
		if (FlagManager.GetValue(10) == 8)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			SystemManager.TimeWait(10);
			yield return null;
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		//南1条通は14(0,2,3)
		if (FlagManager.GetValue(10) == 14)
		{
			MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
			yield return null;
			SystemManager.TimeWait(10);
			yield return null;
			SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
		}

		//あさくさ通は16（0,0,1）
		if (FlagManager.GetValue(10) == 16)
		{
			// A viewpoint counts only after TVClear has set its direction flag. The pairs are 16
			// with 19 (direction 0), 10 with 20 (direction 1), 12 with 21 (direction 2) and 13
			// with 22 (direction 3). They set solved flags 15, 16, 17 and 18 in that order.
			if (!FlagManager.GetFlag(19))
			{
				MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
				yield return null;
				SystemManager.TimeWait(10);
				yield return null;
				//不正解ビープ
				SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
			}
			else
			{
				FlagManager.SetFlag(15, true);
				SilverMenu.Menu.SetViewPointSymbolDisp(16, 0);

				// The correct line and beep are skipped when this answer completes the set, so the
				// last answer leads straight to ExecFunc(102). For example, if 16, 17 and 18 are
				// already true, setting 15 makes this test false and nothing is spoken.
				if (!FlagManager.GetFlag(16) || !FlagManager.GetFlag(17) || !FlagManager.GetFlag(18))
				{
					MessageWindowManager.Speak("MS_TVTOP_DUMMY");
					yield return null;
					SystemManager.TimeWait(10);
					yield return null;
					//正解ビープ
					SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1, 1);
				}
			}
		}

		//北大通は10（2,2,1)
		if (FlagManager.GetValue(10) == 10)
		{
			if (!FlagManager.GetFlag(20))
			{
				MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
				yield return null;
				SystemManager.TimeWait(10);
				yield return null;
				SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
			}
			else
			{
				FlagManager.SetFlag(16, true);
				SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);

				if (!FlagManager.GetFlag(15) || !FlagManager.GetFlag(17) || !FlagManager.GetFlag(18))
				{
					MessageWindowManager.Speak("MS_TVTOP_DUMMY");
					yield return null;
					SystemManager.TimeWait(10);
					yield return null;
					SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1, 1);
				}
			}
		}

		//天神谷川橋は12（3,0,0)
		if (FlagManager.GetValue(10) == 12)
		{
			if (!FlagManager.GetFlag(21))
			{
				MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
				yield return null;
				SystemManager.TimeWait(10);
				yield return null;
				//不正解ビープ
				SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
			}
			else
			{
				FlagManager.SetFlag(17, true);
				SilverMenu.Menu.SetViewPointSymbolDisp(12, 0);

				if (!FlagManager.GetFlag(15) || !FlagManager.GetFlag(16) || !FlagManager.GetFlag(18))
				{
					MessageWindowManager.Speak("MS_TVTOP_DUMMY");
					yield return null;
					SystemManager.TimeWait(10);
					yield return null;
					//正解ビープ
					SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1, 1);
				}
			}

		}
		//西3丁目通は13(1,0,3)
		if (FlagManager.GetValue(10) == 13)
		{
			if (!FlagManager.GetFlag(22))
			{
				MessageWindowManager.Speak("MS_TVTOP_DUMMY2");
				yield return null;
				SystemManager.TimeWait(10);
				yield return null;
				SoundPlayer.PlayOnce("Sound/SE_DAME", 1, 1);
			}
			else
			{
				// Here flag 18 is set after the test, which checks only the other three flags, so
				// the result is the same as in the other branches.
				if (!FlagManager.GetFlag(15) || !FlagManager.GetFlag(16) || !FlagManager.GetFlag(17))
				{
					MessageWindowManager.Speak("MS_TVTOP_DUMMY");
					yield return null;
					SystemManager.TimeWait(10);
					yield return null;
					//正解ビープ
					SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1, 1);
				}
				FlagManager.SetFlag(18, true);
			}
		}

		// Once all four viewpoints are solved, control passes to ExecFunc(102) and operation is
		// not re-enabled here. Otherwise the player gets control back to keep searching.
		if (FlagManager.GetFlag(15) && FlagManager.GetFlag(16) && FlagManager.GetFlag(17) && FlagManager.GetFlag(18))
		{
			ScriptManager.ExecFunc(102);
		}
		else
		{
			// 操作可能に
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
		}
	}

	/// <summary>
	/// Hides the same twelve viewpoint symbols that TVTopGear hides, plays motion 1, and enables
	/// the advance to the next screen with the same arguments that TVTopGear uses.
	/// </summary>
	public IEnumerator TVTop_ChangeAnim()
	{
		SilverMenu.Menu.SetViewPointSymbolDisp(16, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(2, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(4, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(5, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(8, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(12, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(13, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(14, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(9, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(1, 0);
		// ぺらぺら
		Window3DGeneric<int>.MotionPlay(1, 1, 1);
		// 次の画面
		Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_TVTOP", 4, 2, 0);
		Common.WindowGeneric<int>.Open();
		yield return null;
		// 操作可能に
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	public IEnumerator TVClear()
	{
		// Value 9 holds the camera direction. The four blocks below differ only in the flag they
		// set and the animation index, and both follow the direction. For example, direction 2
		// sets flag 21 and plays animation (0, 2). For any other direction, VSTW is created and
		// destroyed without being shown.
		FlagManager.SetValue(9, Window3DGeneric<int>.GetCameraDirection());
		//DRAGONの3D表示用
		VisualSceneManager.Create("VSTW");
		if (FlagManager.GetValue(9) == 0) //右
		{
			FlagManager.SetFlag(19, true);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			VisualSceneManager.SetAnimation("VSTW", 0, 0);
			// A zero-length fade-out before OpenB makes the scene open hidden, so the FadeIn over
			// 60 that follows reveals it gradually.
			VisualSceneManager.FadeOut("VSTW", 0, true);
			VisualSceneManager.OpenB("VSTW");
			yield return null;
			SystemManager.TimeWait(30);
			yield return null;
			VisualSceneManager.FadeIn("VSTW", 60, true);
			yield return null;
			// Checks once per frame until submit is pressed. There is no timeout, so the coroutine
			// waits here until the player gives input.
			while (true)
			{
				if (SilverInput.GetSubmitButtonDown())
				{
					VisualSceneManager.FadeOut("VSTW", 60, false);
					SystemManager.TimeWait(90);
					yield return null;
					break;
				}
				yield return null;
			}
			VisualSceneManager.CloseB("VSTW");
			yield return null;
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}

		if (FlagManager.GetValue(9) == 1) //前
		{
			FlagManager.SetFlag(20, true);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			VisualSceneManager.SetAnimation("VSTW", 0, 1);
			VisualSceneManager.FadeOut("VSTW", 0, true);
			VisualSceneManager.OpenB("VSTW");
			yield return null;
			SystemManager.TimeWait(30);
			yield return null;
			VisualSceneManager.FadeIn("VSTW", 60, true);
			yield return null;
			while (true)
			{
				if (SilverInput.GetSubmitButtonDown())
				{
					VisualSceneManager.FadeOut("VSTW", 60, false);
					SystemManager.TimeWait(90);
					yield return null;
					break;
				}
				yield return null;
			}
			VisualSceneManager.CloseB("VSTW");
			yield return null;
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}

		if (FlagManager.GetValue(9) == 2) //左
		{
			FlagManager.SetFlag(21, true);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			VisualSceneManager.SetAnimation("VSTW", 0, 2);
			VisualSceneManager.FadeOut("VSTW", 0, true);
			VisualSceneManager.OpenB("VSTW");
			yield return null;
			SystemManager.TimeWait(30);
			yield return null;
			VisualSceneManager.FadeIn("VSTW", 60, true);
			yield return null;
			while (true)
			{
				if (SilverInput.GetSubmitButtonDown())
				{
					VisualSceneManager.FadeOut("VSTW", 60, false);
					SystemManager.TimeWait(90);
					yield return null;
					break;
				}
				yield return null;
			}
			VisualSceneManager.CloseB("VSTW");
			yield return null;
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}

		if (FlagManager.GetValue(9) == 3) //後ろ
		{
			FlagManager.SetFlag(22, true);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			VisualSceneManager.SetAnimation("VSTW", 0, 3);
			VisualSceneManager.FadeOut("VSTW", 0, true);
			VisualSceneManager.OpenB("VSTW");
			yield return null;
			SystemManager.TimeWait(30);
			yield return null;
			VisualSceneManager.FadeIn("VSTW", 60, true);
			yield return null;
			while (true)
			{
				if (SilverInput.GetSubmitButtonDown())
				{
					VisualSceneManager.FadeOut("VSTW", 60, false);
					SystemManager.TimeWait(90);
					yield return null;
					break;
				}
				yield return null;
			}
			VisualSceneManager.CloseB("VSTW");
			yield return null;
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}
		// Runs after whichever branch matched, and also when no branch matched, so VSTW does not
		// stay alive.
		VisualSceneManager.Destroy("VSTW");

		//問題を解いたら移動可能に、そしてStayで会えるように
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	public IEnumerator TVTopGear()
	{
		// Makes scene blocks 0 through 13 unselectable before the sequence starts.
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 0, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 1, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 2, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 3, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 4, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 5, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 6, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 7, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 8, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 9, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 10, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 11, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 12, 0);
		Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_TVTOP", 13, 0);

		SilverMenu.Menu.SetViewPointSymbolDisp(16, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(2, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(4, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(5, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(8, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(12, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(13, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(14, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(9, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(1, 0);
		// Symbol 3 gets -1, while every other symbol in this list gets 0.
		SilverMenu.Menu.SetViewPointSymbolDisp(3, -1);
		// 会話終了
		FaceContact.SetStayViewPoint("KUSABI", -1);

		BGMManager.Get("5BGMV").Decrescendo(60, 127);
		SystemManager.TimeWait(120);
		yield return null;
		// フラグを記録しておく
		FlagManager.SetValue(10, Window3DGeneric<int>.GetCameraViewpointIndex());
		FlagManager.SetValue(9, Window3DGeneric<int>.GetCameraDirection());
		// 初期位置に戻る
		Window3DGeneric<int>.CameraPlay(3, 0);
		Window3DGeneric<int>.CameraPause(true);
		// 時間待ち
		SystemManager.TimeWait(300);
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		SoundPlayer.PlayOnceSE("SE_GACHAAAAN", 1f, 1f);
		SoundPlayer.PlayOnceSE("SE_WEEEN", 1f, 1f);
		// Plays motion 0 at a rate of 1f / 4, that is, a quarter.
		Window3DGeneric<int>.MotionPlay(0, 0, 1f / 4);
		// 時間待ち
		SystemManager.TimeWait(320);
		yield return null;
		// 回ってくる
		Window3DGeneric<int>.CameraPlay(1, 0);
		// 時間待ち
		SystemManager.TimeWait(160);
		yield return null;
		// ウィーンの音を止める
		SoundPlayer.StopSE("SE_WEEEN");
		// カチャーンの音
		SoundPlayer.PlayOnceSE("SE_GACHAAAAN", 1f, 1f);
		// 時間待ち
		SystemManager.TimeWait(240);
		yield return null;
		// 記憶している方向に戻す
		Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(10), FlagManager.GetValue(9));
		Window3DGeneric<int>.CameraSetField(1440);
		// フラグ
		FlagManager.SetFlag(23, true);
		// 遷移コードフラグON
		Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_TVTOP", 4, 2, 0);
		// 会話準備
		FaceContact.SetStayViewPoint("KUSABI", -2);
		FaceContact.EventId("KUSABI", -1);
		// 操作可能に
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;

		// Brings the music back after control is returned, reversing the Decrescendo at the start.
		// 60 * 4 gives 240, four times the 60 used to lower it.
		BGMManager.Get("5BGMV").Crescendo(60 * 4, 127);
	}
}
