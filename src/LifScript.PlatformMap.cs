/*
 * Coroutines that script 3D-window train and platform scenes by driving camera plays, model flags,
 * positions and scales, sound effects and screen fades, yielding once per frame between steps.
 * Plathome runs a timed sequence and starts PlathomeMove beside it, stops it after the fade-out,
 * destroys its window and then runs events 122, 123 and 124 in turn. MoveArea1 creates
 * LIF_SC_LOOP2, LIF_SC_PERIOD and LIF_SC_TRAIN2 and swaps which of the last two is visible as
 * model 0 is moved. MoveArea2 needs those windows, so it must follow MoveArea1: it shows
 * LIF_SC_LOOP2, destroys LIF_SC_PERIOD and calls function 58. MoveArea3 builds LIF_SC_YAKEI and
 * animates its camera field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using SolneVik;
using SilverMenu;
using Window3DGeneric = SolneVik.Window3DGeneric<int>;

public partial class LifScript : MonoBehaviour , ISilverChapter {
	//----------------------------------------------------------
	// @3D地図
	//----------------------------------------------------------
	IEnumerator Plathome(){
		Menu.OperateDisable();
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 32, 96, 15);
		// Model 0 flags 1 and 2 are set as an opposing pair here and inverted at the switch to
		// camera 3, so one of the two is on at a time.
		Window3DGeneric.CameraPlay(4, 0f);
		Window3DGeneric.MotionSetModelFlag(0, 1, false);
		Window3DGeneric.MotionSetModelFlag(0, 2, true);
		SystemManager.TimeWait(120);
		yield return null;
		SoundPlayer.PlayLoopSE("SE_TRAINRUN", 1.0f, 1.0f);
		// Each pitch fade starts where the last ended (0→10, then 10→20, then 20→60), and its
		// length matches the wait after it.
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 0, 10, 180);
		SystemManager.TimeWait(180);
		yield return null;
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 10, 20, 300);
		Window3DGeneric.CameraPlay(3, 0f);
		Window3DGeneric.MotionSetModelFlag(0, 1, true);
		Window3DGeneric.MotionSetModelFlag(0, 2, false);
		SystemManager.TimeWait(300);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		// 上下移動アニメーション
		IEnumerator plathomeMove = PlathomeMove();
		// The enumerator is kept so StopCoroutine can end it later; PlathomeMove has no exit of
		// its own.
		StartCoroutine(plathomeMove);
		Window3DGeneric.CameraSetViewPoint(6, 2);
		Window3DGeneric.CameraSetField(819);
		SoundPlayer.StopSE("SE_TARAINSTOP_IDOLING");
		SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 96, 32, 15);
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 20, 60, 900);
		SystemManager.TimeWait(240);
		yield return null;
		
		Window3DGeneric.CameraPlay(0, 0f);
		while(Window3DGeneric.IsCameraMove())
			yield return null;
		yield return null;
		SystemManager.TimeWait(140);
		yield return null;
		Window3DGeneric.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, false);
		yield return null;
		while(Window3DGeneric.IsCameraMove())
			yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 32, 0, 60);
		SystemWindowManager.ScreenSetFadeFrame(60);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// The mover is stopped before the window is destroyed, so it no longer writes model
		// positions into LIF_SC_PLATHOME once that window is gone.
		StopCoroutine(plathomeMove);
		SoundPlayer.StopSE("SE_TRAINRUN");
		Window3DGeneric.Destroy("LIF_SC_PLATHOME");
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAE2", "S_TRANSMITTER", "NO_LOCINFO" );
		// The three events run strictly one after another: each loop polls the event state every
		// frame until it turns false, and the location changes between 123 and 124.
		ScriptManager.EventCall( 122 );
		while(ScriptManager.GetEventState( 122 ))
			yield return null;
		ScriptManager.EventCall( 123 );
		while(ScriptManager.GetEventState( 123 ))
			yield return null;
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAE2", "S_UNDERGROUND", "S_PERIOD" );
		ScriptManager.EventCall( 124 );
		while(ScriptManager.GetEventState( 124 ))
			yield return null;
	}
	IEnumerator PlathomeMove(){
		// Speed starts at 3 and grows by 20 per second up to the cap of 50, reached after
		// (50-3)/20 = 2.35 s; Z falls by speed*deltaTime each frame, e.g. at 60 fps the first
		// frame gives speed about 3.33 and Z about 8.44.
		float fStartPosZ = 8.5f;
		float fSpeed     = 3.0f;
		// The loop has no end condition and runs until the coroutine is stopped.
		for(float fCounter = 0; ; fCounter += Time.deltaTime){
			fSpeed += 20.0f * Time.deltaTime;
			fSpeed = Mathf.Min( fSpeed, 50.0f );
			fStartPosZ -= fSpeed * Time.deltaTime;
			Window3DGeneric.MotionSetModelPos(0, 3, 0, 0, fStartPosZ );
			yield return null;
		}
	}
	//----------------------------------------------------------
	// @回想用遷移エリア呼び出し
	//----------------------------------------------------------
	IEnumerator MoveArea1(){
		// 各種ウィンドウ生成
		Window3DGeneric.CreateB("LIF_SC_LOOP2");
		yield return null;
		Window3DGeneric.Visible("LIF_SC_LOOP2", 0);
		Window3DGeneric.CreateB("LIF_SC_PERIOD");
		yield return null;
		Window3DGeneric.Visible("LIF_SC_PERIOD", 0);
		Window3DGeneric.CreateB("LIF_SC_TRAIN2");
		yield return null;
		// ウィンドウ設定
		Window3DGeneric.SetWH(288, 232);
		Window3DGeneric.OpenB();
		yield return null;
		Window3DGeneric.CameraPlay(0, 0f);
		// The camera is paused on its first frame and resumed after the 120 wait, so the opening
		// view holds while the screen fades in.
		Window3DGeneric.CameraPause(true);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		
		SystemManager.TimeWait(120);
		yield return null;
		// カメラ処理
		Window3DGeneric.CameraPause(false);
		// 入ってくる電車を見てる余韻
		SystemManager.TimeWait(240);
		yield return null;
		
		SoundPlayer.PlayOnceSE( "SE_TRAINRUN", 0.125f, 1.0f );
		SoundPlayer.PanMoveSE( "SE_TRAINRUN", 16, 64, 50 );
		
		// 再生
		Window3DGeneric.CameraPlay(5, 0f);
		// 電車モデル表示設定
		Window3DGeneric.MotionSetModelFlag(0, 0, true);
		Window3DGeneric.MotionSetModelFlag(1, 0, false);
		Window3DGeneric.MotionSetModelFlag(2, 0, true);
		// 電車のサイズ変更
		Window3DGeneric.MotionSetModelScale(0, 0, 0.2f, 0.2f, 0.2f);
		SystemManager.TimeWait(60);
		yield return null;
		
		SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 64, 127, 30 );
		SoundPlayer.PanMoveSE( "SE_TRAINRUN", 64, -64, 240 );
		
		bool bFadeOut = false;
		// f sums Time.deltaTime, so the loop lasts about 4 s of frame time at any frame rate,
		// moving Z from -350 toward -100 as f/fEnd goes from 0 toward 1.
		for(float f=0, fEnd = 4.0f; f < fEnd; f+=Time.deltaTime) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, -350f + 250f * (f / fEnd) );

			// 8/3 s is about 2.67 s; bFadeOut makes the volume fade start once instead of on every
			// later frame.
			if( f >= 8.0f/3.0f && !bFadeOut ){
				bFadeOut = true;
				SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 127, 16, 80 );
			}
			
			yield return null;
		}
		
		SoundPlayer.StopSE("SE_TRAINRUN");
		// 環状線電車走行音ループ再生(Rあり)
		SoundPlayer.PlayLoopSE("SE_TRAINRUN_R", 1.0f, 1.0f);
		
		// Only one of LIF_SC_TRAIN2 and LIF_SC_PERIOD is made visible at a time, and the pair is
		// swapped at each cut.
		Window3DGeneric.Visible("LIF_SC_TRAIN2", 0);
		Window3DGeneric.Visible("LIF_SC_PERIOD",  1);
		Window3DGeneric.CameraSetField(819);
		Window3DGeneric.MotionSetModelScale(0, 0, 1, 1, 1);
		for(float f=0, fEnd = 4.0f; f < fEnd; f+=Time.deltaTime ) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 4.0f, -2.50f, 400f - 300f * (f / fEnd) );
			yield return null;
		}

		SoundPlayer.StopSE("SE_TRAINRUN_R");
		Window3DGeneric.Visible("LIF_SC_PERIOD", 0);
		Window3DGeneric.Visible("LIF_SC_TRAIN2", 1);

		// モデル情報初期化
		Window3DGeneric.MotionSetModelFlag(0, 0, true);
		Window3DGeneric.MotionSetModelFlag(1, 0, true);
		Window3DGeneric.MotionSetModelFlag(2, 0, false);
		// 電車のサイズ変更
		Window3DGeneric.MotionSetModelScale(0, 0, 0.1f, 0.1f, 0.1f);
		// 電車の表示位置変更
		Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, -500);
		Window3DGeneric.CameraPlay(0, 0f);
		// カメラフレーム
		Window3DGeneric.SetFrame(120);
		SystemManager.TimeWait(60);
		yield return null;

		bool bSound = false;
		for(float f=0, fEnd = 6.0f; f < fEnd; f+=Time.deltaTime) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, -500f + 300f * (f / fEnd) );
			// 電車のFIELD変更
			if(f >= 2.0f){
				// The field is 717 at f = 2 and falls 60 per second toward 477 at f = 6; the int
				// cast drops fractions.
				Window3DGeneric.CameraSetField(717 - (int)((f-2.0f)*60.0f));
			}
			// At 4 s the sound restarts once and fades in from volume 0 to 32.
			if(f>=4.0f && !bSound){
				bSound = true;
				SoundPlayer.PlayOnceSE( "SE_TRAINRUN", 1.0f, 1.0f );
				SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 0, 32, 120);
			}
			yield return null;
		}
		
		SoundPlayer.StopSE("SE_TRAINRUN");
		
		SoundPlayer.PlayOnceSE( "SE_TRAINRUN", 1.0f, 1.0f );
		SoundPlayer.PitchFadeSE( "SE_TRAINRUN", 60, 40, 280);
		
		Window3DGeneric.CameraPlay(1, 0f);
		// カメラフレーム
		Window3DGeneric.SetFrame(120);

		// The empty loop only waits 14/3, about 4.67 s, while camera 1 plays.
		for(float f=0, fEnd = 14.0f/3.0f; f < fEnd; f+=Time.deltaTime) {
			yield return null;
		}
		
		SoundPlayer.StopSE("SE_TRAINRUN");
		
		SoundPlayer.PlayOnceSE( "SE_TRAINRUN", 64/127.0f, 1.0f );
		SoundPlayer.PitchFadeSE( "SE_TRAINRUN", 60, 30, 200);

		Window3DGeneric.CameraPlay(4, 0f);
		
		for(float f=0, fEnd = 10.0f/3.0f; f < fEnd; f+=Time.deltaTime) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, -30f + 20f * (f / fEnd) );	//電車が減速して

			yield return null;
		}
		
		Window3DGeneric.Visible("LIF_SC_TRAIN2", 0);
		Window3DGeneric.Visible("LIF_SC_PERIOD",  1);
		
		// 電車のFIELD変更
		Window3DGeneric.CameraSetField(819);
		// 電車のサイズ変更
		Window3DGeneric.MotionSetModelScale(0, 0, 0.5f, 0.5f, 0.5f);

		for(float f=0, fEnd = 8.0f; f < fEnd; f+=Time.deltaTime) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, 16f - 4f * (f / fEnd) );
			yield return null;
		}
		
		SoundPlayer.StopSE("SE_TRAINRUN");
		
		SoundPlayer.PlayOnceSE( "SE_TRAINRUN", 64/127.0f, 1.0f );
		SoundPlayer.PitchFadeSE( "SE_TRAINRUN", 10, 0, 200);

		Window3DGeneric.Visible("LIF_SC_PERIOD", 0);
		Window3DGeneric.Visible("LIF_SC_TRAIN2",  1);
		
		Window3DGeneric.CameraPlay(3, 0f);

		bool flagN1 = false;
		bool flagN2 = false;
		// 到着演出
		for(float f=0, fEnd = 9.0f; f < fEnd; f+=Time.deltaTime) {
			// 電車の表示位置変更
			Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, 47f - 3f * (1-(f/fEnd))*(1-(f/fEnd)) );
			
			// Each flag lets its step fire once, the subtitle at 1 s and the sound change at 5 s.
			if(f>=1.0f && flagN1==false){
				flagN1 = true;
				
				//ナツキ「――あっ。見えてきましたよ"警部"。」
				JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "S5_4_3", "S5_4_4", false );
			}
			if(f>=5.0f && flagN2==false){
				flagN2 = true;
				
				SoundPlayer.StopSE("SE_TRAINRUN");
				// 環状線電車低音停止音再生
				SoundPlayer.PlayLoopSE("SE_TARAINSTOP_IDOLING", 1.0f, 1.0f);
				
			}
			yield return null;
		}

		Window3DGeneric.Visible("LIF_SC_TRAIN2", 0);
		Window3DGeneric.Visible("LIF_SC_PERIOD",  1);
		
		// 電車のFIELD変更
		Window3DGeneric.CameraSetField(819);
		// The model is put back at the origin before LIF_SC_TRAIN2 is destroyed.
		Window3DGeneric.MotionSetModelPos(0, 0, 0, 0, 0);

		SoundPlayer.VolumeFadeSE( "SE_TARAINSTOP_IDOLING", 127, 32, 15);
		SoundPlayer.PitchFadeSE( "SE_TARAINSTOP_IDOLING", 60, 10, 15);

		// ウィンドウ破棄
		Window3DGeneric.Destroy("LIF_SC_TRAIN2");
		SystemManager.TimeWait(120);
		yield return null;

		Window3DGeneric.CameraPlay(0, 0f);
		SystemManager.TimeWait(620);
		yield return null;
		while(Window3DGeneric.IsCameraMove())
			yield return null;
		// The view point, north direction 3 and menu input are set only after the camera has
		// stopped moving.
		Window3DGeneric.CameraSetViewPoint(3, 0);
		SilverMenu.Menu.SetNorthDir(3);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;

		// Every location field is cleared once control returns to the menu.
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
	}
	IEnumerator MoveArea2(){
		// Unless the camera's move option is MOVE_NEAR_PART, the coroutine ends at once and
		// nothing else runs.
		if(Window3DGeneric.CameraGetMoveOption() != Camera3D.MoveOption.MOVE_NEAR_PART )
			yield break;
		SilverMenu.Menu.OperateDisable();
		yield return null;
		
		// These fades undo the ones at the end of MoveArea1: volume 32→64 and pitch 10→60.
		SoundPlayer.VolumeFadeSE( "SE_TARAINSTOP_IDOLING", 32, 64, 15);
		SoundPlayer.PitchFadeSE( "SE_TARAINSTOP_IDOLING", 10, 60, 15);
		while(Window3DGeneric.IsCameraMove())
			yield return null;
		
		SilverMenu.Menu.SetNorthDir(0);
		
		// 各種ウィンドウ生成
		Window3DGeneric.Visible("LIF_SC_PERIOD", 0);
		Window3DGeneric.Visible("LIF_SC_LOOP2", 1);
		Window3DGeneric.CameraSetViewPoint(5, 0);
		Window3DGeneric.Destroy("LIF_SC_PERIOD");
		SoundPlayer.VolumeFadeSE( "SE_TARAINSTOP_IDOLING", 64, 0, 120);
		// カメラ処理上へ向く
		Window3DGeneric.CameraPlay(0, 0.0f);
		
		// 待機
		SystemManager.TimeWait(240);
		yield return null;
		SoundPlayer.StopSE("SE_TARAINSTOP_IDOLING");
		
		ScriptManager.ExecFunc(58);
		yield return null;
	}
	IEnumerator MoveArea3(){
		// 各種ウィンドウ生成
		Window3DGeneric.CreateB( "LIF_SC_YAKEI" );
		yield return null;
		// ウィンドウ設定
		Window3DGeneric.SetWH(288, 232);
		Window3DGeneric.OpenB();		
		yield return null;
		Window3DGeneric.CameraPlay(0, 0f);
		Window3DGeneric.CameraPause(true);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		// The starting field is read once; over 6 s the field rises 30 per second above it, about
		// 180 in all.
		int BaseField = Window3DGeneric.CameraGetField();;
		for(float f = 0, fEnd = 6.0f; f < fEnd; f += Time.deltaTime){
			Window3DGeneric.CameraSetField((int)(f * 30.0f) + BaseField);
			yield return null;
		}
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayLoopSE("SE_TRAINRUN", 16/127.0f, 1.0f);
		SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 16, 127, 480);
		Window3DGeneric.CameraPause(false);
		Window3DGeneric.CameraPlay(1, 0f);
		Window3DGeneric.CameraSetField(1024);
		for(float f = 0, fEnd = 8.0f; f < fEnd; f += Time.deltaTime){
			BaseField = Mathf.Min(500,1024-(int)(f*60.0f));
			Window3DGeneric.CameraSetField(BaseField);
			yield return null;
		}
		SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 127, 96, 15);
		SoundPlayer.PanMoveSE( "SE_TRAINRUN", 0, 64, 15);
		
		Window3DGeneric.CameraPlay(2, 0f);
		
		SystemManager.TimeWait(60);
		yield return null;
		
		JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "S5_3_3B", "S5_3_4B", false );
		
		SystemManager.TimeWait(1620);
		yield return null;
		SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 96, 64, 60);
		
		SystemManager.TimeWait(330);
		yield return null;
		SoundPlayer.VolumeFadeSE( "SE_TRAINRUN", 64, 0, 60);
		// The sound is faded to 0 and the screen faded out before the sound is stopped and the
		// window destroyed.
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		
		SoundPlayer.StopSE("SE_TRAINRUN");
		// ウィンドウ破棄
		Window3DGeneric.Destroy("LIF_SC_YAKEI");
		yield return null;
	}
}
