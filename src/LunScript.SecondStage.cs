/*
 * Drives a scripted cutscene as one long coroutine: it loads two 3D scenes, then steps through
 * camera shots, window open and close transitions, engine-sound changes and BGM. Each stage moves
 * on only when LocalFlag leaves the value that stage waits on. CarAnimation2 runs alongside and,
 * each frame, applies keyframed sway and a growing rotation to models. The two share the carAnimNo
 * field, and Update keeps the enumerator so it can stop and restart that coroutine. The sequence
 * ends by tearing down sound, windows and 3D objects, then a yield break, so the outer loop body
 * runs once.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public partial class LunScript : MonoBehaviour, ISilverChapter {

	//-----------------------------------------------------------
	// 更新処理
	//-----------------------------------------------------------
	IEnumerator Update () {
		while( true ) {
			//-----
			// 待つ処理
			#region ■なし
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==9 ) {
				// Each flag wait in this method spins while LocalFlag equals one value and
				// continues on any other value, so the driving script must change the flag for the
				// sequence to advance.
				yield return null;
			}
			#endregion
			// 背景作成処理
			#region ■背景作成処理
			SolneVik.Window3DGeneric<int>.CreateB("LUN_SCN_DOTE2");
			// Scenes are loaded one after another, with one frame passing after each CreateB
			// before IsLoaded is first polled.
			yield return null;
			while( !SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_DOTE2") ) {
				yield return null;
			}
			SolneVik.Window3DGeneric<int>.CreateB( "LUN_SCN_TOWERO");
			yield return null;
			while( !SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_TOWERO") ) {
				yield return null;
			}
			// TOWERO is loaded up front but hidden; it is shown only for the shot after the first
			// window closes, then destroyed.
			SolneVik.Window3DGeneric<int>.Visible( "LUN_SCN_TOWERO", 0 );
			#endregion
			//-----
			// フラグセット
			#region ■フラグセット
			FlagManager.SetValue( 23, 1 );
			#endregion
			// カメラを-2番目から開始
			#region ■カメラを-2番目から開始
			SolneVik.Window3DGeneric<int>.CameraPlay( LunConst.CA_ALPHA2_3_0, 0 );
			// The camera path is started and frozen straight away, so it holds its opening frame
			// until the flag leaves 1.
			SolneVik.Window3DGeneric<int>.CameraPause( true );
			while( FlagManager.GetValue( FlagManager.ID.LocalFlag )==1 ) {
				yield return null;
			}
			SolneVik.Window3DGeneric<int>.CameraPause( false );
			#endregion
			// 車アニメと揺れを開始
			#region ■車アニメと揺れを開始
			speed	 = 0.2f;
			// carAnimNo 0 makes CarAnimation2 begin on the cam1 table; the enumerator is kept so
			// this exact instance can be stopped later.
			carAnimNo = 0;
			IEnumerator carAnimCoroutine = CarAnimation2();
			StartCoroutine( carAnimCoroutine );
			StartCoroutine( BankMove() );
			// 音再生
			SoundPlayer carEnginSound = SoundPlayer.PlayLoopSE( "SE_CARENGINKOUAN", 0, 64.0f/127 );
			// Sound levels here are written on a 0-127 scale divided by 127, so 64 gives about
			// 0.50 and 90 about 0.71.
			carEnginSound.StartCoroutine( carEnginSound.VolumeFade( 0, 90.0f/127, 5 ) );
			carEnginSound.StartCoroutine( carEnginSound.PitchMove( 80.0f/127, 90.0f/127, 5 ) );
			#endregion

			// 初期状態を開く
			#region ■初期状態を開く
			Common.WindowGeneric<int>.SetWH( 288, 232 );
			Common.WindowGeneric<int>.Open();
		// Opening is asynchronous; every open and close in this method is followed by polling
		// GetState until the target state is reached.
		while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_OPENED ) {
			yield return null;}
			#endregion
			// サウンド再生
			#region ■サウンド再生
			BGMManager.Create( "0BGM2" );
			BGMManager.Get( "0BGM2" ).Open();
			BGMManager.Get( "0BGM2" ).BGM_Play();
			#endregion
			// 点滅
			#region ■点滅
			float time = 0;
			// With isFlash never set here, time resets at 5 s: isInterval turns true at 2 s and
			// false again at the reset, repeating every 5 seconds until the flag leaves 0.
			bool isInterval = false;
			bool isFlash	   = false;
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==0 ) {
				// 切り替えタイミング
				if( !isInterval && time>=2 ) {
					isInterval = true;
				}
				if( !isFlash && time>=5 ) {
					time = 0; isInterval = false;
				}
				yield return null;
				// 時間計算
				time += Time.deltaTime;
			}
			#endregion
			// 初期状態
			#region ■初期状態を閉じる
			Common.WindowGeneric<int>.Close();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_CLOSED ) {
				yield return null;}
			#endregion
			//-----
			// カメラ-1番目の設定
			#region ■3Dオブジェクトを切り替える
			speed = -1;
			// Stopping uses the stored enumerator, so the car models keep their last pose while
			// DOTE2 is hidden and TOWERO shown.
			StopCoroutine( carAnimCoroutine );
			SolneVik.Window3DGeneric<int>.Visible( "LUN_SCN_DOTE2", 0 );
			SolneVik.Window3DGeneric<int>.Visible( "LUN_SCN_TOWERO", 1 );
			SolneVik.Window3DGeneric<int>.CameraPlay( 0, 0 );
			yield return null;
			#endregion
			// 初期状態を開く
			#region ■初期状態を開く
			Common.WindowGeneric<int>.Open();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_OPENED ) {
				yield return null;}
			#endregion
			// 1秒間
			#region ■1秒間維持
			float staySecond = 0;
			// Holds the reopened tower shot for at least one second regardless of the flag, then
			// also waits while the flag is still 1.
			while( staySecond<1 ) {
				yield return null;
				staySecond += Time.deltaTime;
			}
			#endregion
			// 待つ
			#region ■待つ
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==1 ) {
				yield return null;
			}
			#endregion
			// 次のカメラ設定
			#region ■次のカメラ設定
			Common.WindowGeneric<int>.Close();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_CLOSED ) {
				yield return null;}
			#endregion

			//-----
			// カメラ-1番目の設定
			#region ■3Dを作り直す
			SolneVik.Window3DGeneric<int>.Destroy("LUN_SCN_TOWERO");
			// The tower scene is removed and the DOTE2 scene shown again for the following shots.
			SolneVik.Window3DGeneric<int>.Visible( "LUN_SCN_DOTE2", 1 );

			// 車アニメと揺れを開始
			speed	 = 0.2f;
			// A fresh enumerator replaces the stopped one, so the final StopCoroutine targets this
			// instance; carAnimNo is not reset, so it resumes with whatever pattern was current.
			carAnimCoroutine = CarAnimation2();
			StartCoroutine( carAnimCoroutine );
			StartCoroutine( BankMove() );
			#endregion
			// カメラを2番目
			#region ■カメラを2番目へ
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==2 ) {
				yield return null;
			}
			SolneVik.Window3DGeneric<int>.CameraPlay( LunConst.CA_ALPHA2_6, 0 );
			// Pan moves from -16/255 (about -0.063) to 0 over 2 s, while volume is set straight to
			// 90/127.
			carEnginSound.StartCoroutine( carEnginSound.PanMove( -16.0f/255, 0, 2 ) );
			carEnginSound.Volume = 90.0f/127;
			#endregion

			// 初期状態
			#region ■初期状態を開く
			Common.WindowGeneric<int>.Open();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_OPENED ) {
				yield return null;}
			#endregion
			// 点滅
			#region ■点滅
			float time2 = 0;
			bool isInterval2 = false;
			bool isFlash2   = false;
			// Each eventFlag lets its action fire once: at 2 s SetBlock(false, 1) is called and at
			// 9 s the camera is paused; time2 is never reset, so nothing repeats while the flag
			// stays 3.
			bool eventFlag1 = false;
			bool eventFlag2 = false;
			bool eventFlag3 = false;
			bool eventFlag4 = false;
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==3 ) {
				// 切り替えタイミング
				if( !isInterval2 && time2>=3 ) {
					isInterval2 = true;
				}
				if( !isFlash2 && time2>=4 ) {
					isFlash2 = true;
				}
				if( !eventFlag3 && time2>=6 ) {
					eventFlag3 = true;
				}
				if( !eventFlag4 && time2>=9 ) {
					eventFlag4 = true;
				}

				if( !eventFlag1 && time2>=2 ) {
					eventFlag1 = true;
					ScriptManager.SetBlock( false, 1 );
				}
				if( !eventFlag2 && time2>=9 ) {
					eventFlag2 = true;
					SolneVik.Window3DGeneric<int>.CameraPause( true );
				}

				yield return null;
				// 時間計算
				time2 += Time.deltaTime;
			}
			#endregion

			#region ■カメラを1番目へ
			SolneVik.Window3DGeneric<int>.CameraPlay( LunConst.CA_ALPHA2_3_1, 0 );
			SolneVik.Window3DGeneric<int>.CameraPause( false );
			// The field is 500 for this shot; later stages use 1024, then 100, then a ramp up to
			// 800.
			SolneVik.Window3DGeneric<int>.CameraSetField( 500 );
			carEnginSound.StartCoroutine( carEnginSound.PanMove( -16.0f/255, 0, 2 ) );
			carEnginSound.Volume = 90.0f/127;
			#endregion

			#region ■
			float time3 = 0;
			bool isInterval3 = false;
			bool isFlash3   = false;
			bool eventFlag27 = false;
			bool eventFlag28 = false;
			// Unlike the stage-3 loop, this one clears its timer and flags at 9 s, so its 3, 4, 6
			// and 9 s marks repeat in 9-second cycles.
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==4 ) {
				// 切り替えタイミング
				if( !isInterval3 && time3>=3 ) {
					isInterval3 = true;
				}
				if( !isFlash3 && time3>=4 ) {
					isFlash3 = true;
				}
				if( !eventFlag27 && time3>=6 ) {
					eventFlag27 = true;
				}
				if( !eventFlag28 && time3>=9 ) {
					eventFlag28 = true;
					time3 = 0;
					isInterval3 = false;
					isFlash3   = false;
					eventFlag27 = false;
					eventFlag28 = false;
				}

				yield return null;
				time3 += Time.deltaTime;
			}
			#endregion

			// サウンド停止
			#region ■サウンド停止
			BGMManager.Get( "0BGM2" ).FadeOut( 1000, 127 );
			#endregion
			// 点滅
			#region ■点滅
			float time4 = 0;
			// This loop waits on LocalFlag 3 again; if the flag has already moved from 4 to any
			// other value, it is skipped at once.
			bool isInterval4 = false;
			bool isFlash4   = false;
			bool eventFlag30 = false;
			bool eventFlag31 = false;
			while( FlagManager.GetValue(FlagManager.ID.LocalFlag)==3 ) {
				// 切り替えタイミング
				if( !isInterval4 && time4>=3 ) {
					isInterval4 = true;
				}
				if( !isFlash4 && time4>=4 ) {
					isFlash4 = true;
				}
				if( !eventFlag30 && time4>=6 ) {
					eventFlag30 = true;
				}
				if( !eventFlag31 && time4>=9 ) {
					eventFlag31 = true;
					time4 = 0;
					isInterval4 = false;
					isFlash4   = false;
					eventFlag30 = false;
					eventFlag31 = false;
				}
				yield return null;
				// 時間計算
				time4 += Time.deltaTime;
			}
			#endregion
			// 初期状態
			#region ■初期状態を閉じる
			Common.WindowGeneric<int>.Close();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_CLOSED ) {
				yield return null;}
			#endregion
			//-----
			// フラグセット
			#region ■フラグセット
			carEnginSound.Volume = 64.0f/127;
			// Volume and pitch are set to 64/127 directly, then the sequence holds while the flag
			// is 5.
			carEnginSound.Pitch = 64.0f/127;
			while( FlagManager.GetValue( FlagManager.ID.LocalFlag )==5 ) {
				yield return null;
			}
			#endregion
			//-----
			// カメラを１番目
			#region ■カメラを１番目
			SolneVik.Window3DGeneric<int>.CameraPlay( LunConst.CA_ALPHA2_3, 0 );
			SolneVik.Window3DGeneric<int>.CameraPause( true );
			SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
			carEnginSound.StartCoroutine( carEnginSound.VolumeFade( 64.0f/127, 90.0f/127, 0.5f ) );
			carEnginSound.StartCoroutine( carEnginSound.PitchMove( 90.0f/127, 85.0f/127, 8.0f ) );
			// Both field calls run in the same frame, so 100 is the value in effect when the
			// window opens and is where the zoom below starts.
			SolneVik.Window3DGeneric<int>.CameraSetField( 100 );
			#endregion
			// 初期状態
			#region ■初期状態を開く
			Common.WindowGeneric<int>.Open();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_OPENED ) {
				yield return null;}
			#endregion
			//-----
			// 停止
			#region ■停止
			staySecond = 0;
			while( staySecond<2 ) {
				yield return null;
				staySecond += Time.deltaTime;
			}
			#endregion
			// パンを再開させる
			#region ■パンを再開させる
			SolneVik.Window3DGeneric<int>.CameraPause( false );
			carEnginSound.StartCoroutine( carEnginSound.VolumeFade( 90.0f/127, 0.0f/127, 8.0f ) );
			// Over 8 seconds the engine fades out, the window fades at 7 s, and the field ramps
			// from 100 at 480 per second, reaching 800 after about 1.46 s (700 / 480); the last
			// step can pass 800, and the int cast truncates.
			float time5 = 0;
			bool eventFlag9 = false;
			bool eventFlag10 = false;
			float field = 100;
			while( time5<8 ) {
				if( !eventFlag9 && time5>=1 ) {
					eventFlag9 = true;
					SolneVik.Window3DGeneric<int>.CameraPause( false );
				}
				if( !eventFlag10 && time5>=7 ) {
					eventFlag10 = true;
					Common.WindowGeneric<int>.FadeOut( 30 );
				}
				if( field<800 ) {
					field += 480 * Time.deltaTime;
					SolneVik.Window3DGeneric<int>.CameraSetField( (int)field );
				}

				yield return null;
				time5 += Time.deltaTime;
			}
			#endregion

			#region ■
			// Teardown: once the window is closed, the engine loop and BGM are stopped and
			// released, the car coroutine is stopped, DOTE2 is destroyed, and SetBlock(false, 1)
			// is called again.
			Common.WindowGeneric<int>.Close();
			while( Common.WindowGeneric<int>.GetState()!=FilmWindowBase.State.WINDOW_CLOSED ) {
				yield return null;}
			SoundPlayer.StopSE( "SE_CARENGINKOUAN" );
			BGMManager.Get( "0BGM2").Stop();
			BGMManager.Get( "0BGM2").Close();
			BGMManager.Close( "0BGM2" );
			//-----
			// 車アニメと揺れを消す
			StopCoroutine( carAnimCoroutine );
			speed = -1;
			SolneVik.Window3DGeneric<int>.Destroy( "LUN_SCN_DOTE2" );
			ScriptManager.SetBlock( false, 1 );
			#endregion
			yield break;
		}
	}


	//
	IEnumerator CarAnimation2() {
		// メインのアニメ情報
		float t = 0;
		// t counts seconds within the current pattern and is read as frames by multiplying by 60;
		// carAngle keeps accumulating regardless of which pattern plays.
		float carAngle = 0;
		float carSpeed = 0;
		int type = 0;
		float m_speed = 0;
		// Key tables are indexed by frame at 60 per second: cam1 and cam3 end at frame 80 (about
		// 1.33 s), cam2 at 70 (about 1.17 s); the products such as -0.09 * 1000/60 evaluate to
		// -1.5, 1.5, -1.0, -0.5 and 0.5.
		ModelAnimation.ModelAnimationKeyData[] cam1 = {
			new ModelAnimation.ModelAnimationKeyData( 0f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 20f , 0f, 20f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 40f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 60f , 0f, 20f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 80f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
		};
		ModelAnimation.ModelAnimationKeyData[] cam2 = {
			new ModelAnimation.ModelAnimationKeyData( 0f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 10f , 0f, 40f/1000f, 0f, 0f, 0.0f, -0.09f * 1000/60f ),
			new ModelAnimation.ModelAnimationKeyData( 40f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0.09f * 1000/60f ),
			new ModelAnimation.ModelAnimationKeyData( 55f , 0f, 0f/1000f, 0f, 0f, 0.0f, -0.06f * 1000/60f ),
			new ModelAnimation.ModelAnimationKeyData( 70f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
		};
		ModelAnimation.ModelAnimationKeyData[] cam3 = {
			new ModelAnimation.ModelAnimationKeyData( 0f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 20f , 0f, 0f/1000f, 0f, 0f, 0.0f, -0.03f * 1000/60f ),
			new ModelAnimation.ModelAnimationKeyData( 40f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
			new ModelAnimation.ModelAnimationKeyData( 60f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0.03f * 1000/60f ),
			new ModelAnimation.ModelAnimationKeyData( 80f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f ),
		};
		ModelAnimation.ModelAnimationKeyData iData = new ModelAnimation.ModelAnimationKeyData( 0f , 0f, 0f/1000f, 0f, 0f, 0.0f, 0f );
		// スピードが-2なら終わり
		while( carAnimNo!=-2 ) {
			// タイプが違う場合リセット
			if( type != carAnimNo ) {
				// A pattern change restarts t so the new table plays from frame 0; the check runs
				// before sampling, so a new pattern first samples at t = 0.
				t = 0; type = carAnimNo;
			}
			// carAnimNo -1 or any value other than 0 to 2 matches no case, leaving iData and
			// carSpeed as they were.
			switch( carAnimNo ) {
			case 0:
				carSpeed = 2000;
				iData = ModelAnimation.GetAnimData( cam1, t, false );
				if( t*60 > cam1[cam1.Length-1].frame ) {
					// Int Random.Range excludes the upper bound, so the next pattern is 0, 1 or 2
					// with equal chance; the reset at the top of the next pass picks up the
					// change.
					carAnimNo = UnityEngine.Random.Range( 0, 3 );
				}
				break;
			case 1:
				carSpeed = 2000;
				iData = ModelAnimation.GetAnimData( cam2, t, false );
				if( t*60 > cam2[cam2.Length-1].frame ) {
					carAnimNo = UnityEngine.Random.Range( 0, 3 );
				}
				break;
			case 2:
				carSpeed = 2000;
				iData = ModelAnimation.GetAnimData( cam3, t, false );
				if( t*60 > cam3[cam3.Length-1].frame ) {
					carAnimNo = UnityEngine.Random.Range( 0, 3 );
				}
				break;
			}
			// 動かしていいなら
			if( carAnimNo!=-1 ) {
				// -1 halts model updates while keeping the loop alive, and -2 ends it; carAngle
				// grows by 2000 per second, about 33.3 per frame at 60 fps, and becomes the X
				// rotation of models 2 to 5.
				carAngle += carSpeed * Time.deltaTime;
				// カメラ情報とモデル情報を更新
				SolneVik.Window3DGeneric<int>.MotionSetModelPos( 1, 1, iData.posX, iData.posY, iData.posZ );
				SolneVik.Window3DGeneric<int>.MotionSetModelRot( 1, 1, iData.rotX, iData.rotY, iData.rotZ );
				SolneVik.Window3DGeneric<int>.MotionSetModelRot( 1, 2, carAngle, -90, 0 );
				SolneVik.Window3DGeneric<int>.MotionSetModelRot( 1, 3, carAngle, -90, 0 );
				SolneVik.Window3DGeneric<int>.MotionSetModelRot( 1, 4, carAngle, -90, 0 );
				SolneVik.Window3DGeneric<int>.MotionSetModelRot( 1, 5, carAngle, -90, 0 );
			}
			yield return null;
			t += Time.deltaTime;
		}
		yield break;
	}
}
