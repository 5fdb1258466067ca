/*
 * Coroutines that drive the space colony exterior chapter, stepping a multi-floor model between
 * floors with fades, curtain events and window, subtitle and menu updates. SpcMain sets up the
 * information window and then polls every frame until F_SPE_TARGET_KOUI becomes true. Every other
 * mode returns at once unless the camera's move option is NO_MOVE. BuildStepChange takes the model
 * down one floor, BuildStepChange2 takes it up one, NiwaMode waits out a camera move, and
 * TyphoonEnterMode swaps the parking model for the first floor. All of them share FlagManager
 * state: BuildPos holds the current floor, while ScenarioStep and BoatMove decide whether the
 * "CHZU" stay viewpoint is set around each fade.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// スペースコロニー外観チャプター
/// </summary>
public partial class SpeScript : MonoBehaviour, ISilverChapter
{
	#region モード

	/// <summary>
	///	スペースコロニー外観メインモード
	/// </summary>
	public IEnumerator SpcMain()
	{
		// フラグをリセット
		FlagManager.SetFlag( (int)Flag.ID.F_SPE_TARGET_KOUI, false );

		// インフォメーションの作成
		SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_5_TROOM402" );

		// Each bare yield return null hands control back for one step, so the window created by
		// CreateB exists before it is sized and opened.
		yield return null;

		// Sizing comes before OpenB, which runs one yield later, so the window opens at 288 by
		// 238.
		Common.WindowGeneric< int >.SetWH( 288, 238 );

		yield return null;

		Common.WindowGeneric< int >.OpenB();

		yield return null;

		// 字幕の設定
		JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_R402", "JIMAKU_NODISP" );

		yield return null;

		// 視点情報のシンボルを変更
		SilverMenu.Menu.SetViewPointSymbolDisp( FaceContact.FACEMASK_MOVETARGET_ID.KOUI, 1 );
		// Menu operation is turned on only after the subtitle and the KOUI view point symbol are
		// in place.
		SilverMenu.Menu.OperateEnableB();

		yield return null;

		// Nothing in this coroutine sets F_SPE_TARGET_KOUI back to true after the reset at the
		// start, so the loop only ends once some other code sets it. Until then it checks once per
		// resume.
		while( true )
		{
			if( FlagManager.GetFlag( (int)Flag.ID.F_SPE_TARGET_KOUI ) )
			{
				// 連絡船に入る
				FaceContact.FaceRelease( "KOUI" );
				// The face is released before the coroutine ends, so the release runs exactly once
				// when the flag is seen.
				yield break;
			}

			yield return null;
		}
	}


	/// <summary>
	///	カメラ停止モード
	/// </summary>
	public IEnumerator CameraStopMode()
	{
		// When the move option is anything other than NO_MOVE, the camera is left alone and the
		// coroutine ends without doing anything.
		if( SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.NO_MOVE )
		{
			// カメラを止める
			SilverMenu.Menu.CameraMoveCancel();
		}

		yield break;
	}


	/// <summary>
	///	ビルドステップ変更モード
	/// </summary>
	public IEnumerator BuildStepChange()
	{
		// Each case moves the model down one floor: it destroys the current floor's model, builds
		// the one below it, raises the curtain event and then stores the lower floor in BuildPos.
		if( SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.NO_MOVE )
		{
			//ビルドステップに合わせて内部変数を更新
			FlagManager.SetValue( FlagManager.ID.BuildStep, FlagManager.GetValue( FlagManager.ID.BuildPos ) & 0x0F );

			// BuildStep is only the low four bits of BuildPos, so a BuildPos of 0x13 gives 0x13 &
			// 0x0F = 3 and runs case 3. A value of 0 or one above 5 matches no case, and the
			// coroutine ends without changing anything.
			switch( FlagManager.GetValue( FlagManager.ID.BuildStep ) )
			{
				// Step 1 is the bottom floor, so there is nothing below it and nothing is changed.
				case 1:		//ミニマムステップ
				{
					yield break;
				}
				// BuildPos 2 swaps the 2F model for the 1F model and stores 1 in BuildPos.
				case 2:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						// The "CHZU" stay viewpoint gets -1 before the fade out and -2 after the
						// new floor is built. Both calls require ScenarioStep 2 and BoatMove
						// false.
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					// The fade out starts before the model swap so the swap happens off screen.
					// The yield gives the fade one step to begin.
					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					// The old floor is destroyed before the new one is created, so only one floor
					// model exists at a time.
					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON2F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON1F" );

					// The new model is created hidden and is only made visible after the curtain
					// event and the FadeIn call.
					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON1F", 0 );

					//外観モードアニメーション指定
					transitionNo = 4;

					//１Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					// The coroutine waits here as long as GetEventState reports CURTAIN_SET as
					// true. transitionNo is assigned before EventCall, so its value is already in
					// place when the event starts.
					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}

					// The info window text and size are set while input is still off, and the
					// fourth field names the floor being entered.
					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F" );

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP1F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						// The second viewpoint value, -2, is set after the new floor is ready,
						// with the same condition as the -1 call.
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					// FadeIn, Visible and the camera move are issued in the same step. The camera
					// is pointed at view point (8, 2) first and then moves forward into the floor.
					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON1F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraSetViewPoint( 8, 2 );

					//１Ｆへの移動
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true );

					// BuildPos and the operate flag are only updated one step after the camera
					// move is issued, so a rerun before then still sees the old floor.
					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 1 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}
				// BuildPos 3 follows the same steps as case 2 but goes from 3F to 2F with
				// transitionNo 5, and it also yields once after setting the info location.
				case 3:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON3F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON2F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON2F", 0 );

					//外観モード指定
					transitionNo = 5;

					//２Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}


					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_2F" );

					yield return null;

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP2F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON2F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraSetViewPoint( 8, 2 );

					//２Ｆへの移動
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true );

					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 2 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}

				// BuildPos 4 goes from 4F to 3F with transitionNo 6, in the same order as the
				// other cases.
				case 4:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON4F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON3F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON3F", 0 );

					//外観モード指定
					transitionNo = 6;

					//３Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}

					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_3F" );

					yield return null;

					Common.WindowGeneric< int >.SetWH( 140, 380 );


					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP3F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON3F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraSetViewPoint( 8, 2 );

					//３Ｆへの移動
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true );

					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 3 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}

				// BuildPos 5 goes from 5F to 4F with transitionNo 7. 5F is the highest floor
				// either coroutine handles.
				case 5:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON5F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON4F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON4F", 0 );

					//外観モード指定
					transitionNo = 7;

					//４Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}

					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F" );

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP4F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON4F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraSetViewPoint( 8, 2 );

					//４Ｆへの移動
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true );

					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 4 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}
			}
		}
	}


	/// <summary>
	///	ビルドステップ変更モード(ゲーム再開用)
	/// </summary>
	public IEnumerator BuildStepChange2()
	{
		// This is the upward counterpart of BuildStepChange. It switches on the full BuildPos, not
		// on the masked BuildStep, and uses transitionNo 0 to 3 where the downward moves use 4 to
		// 7.
		if( SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.NO_MOVE )
		{
			// Each case builds the floor above the current one and stores that floor in BuildPos,
			// so a BuildPos of 1 ends as 2. BuildPos 5 or any unlisted value matches no case and
			// the coroutine ends without changes.
			switch( FlagManager.GetValue( FlagManager.ID.BuildPos ) )
			{
				case 1:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					// The swap has the same shape as in the downward mode, with the old floor
					// destroyed first and the new model hidden until after the fade in.
					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON1F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON2F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON2F", 0 );

					//外観モード指定
					transitionNo = 0;

					//２Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}

					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_2F" );

					yield return null;

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP2F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON2F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false );

					// Unlike the downward mode, this path calls no CameraSetViewPoint and passes
					// false to CameraMoveToB. The operate flag is set here before BuildPos is
					// updated.
					yield return null;

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 2 );

					yield break;
				}
				// BuildPos 2 goes from 2F up to 3F with transitionNo 1.
				case 2:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON2F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON3F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON3F", 0 );

					//外観モード指定
					transitionNo = 1;

					//３Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}

					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_3F" );

					yield return null;

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP3F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON3F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false );

					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 3 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}

				// BuildPos 3 goes from 3F up to 4F with transitionNo 2.
				case 3:
				{
					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON3F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON4F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON4F", 0 );

					//外観モード指定
					transitionNo = 2;

					//４Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}


					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F" );

					Common.WindowGeneric< int >.SetWH( 140, 380 );

					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP4F", "JIMAKU_NODISP", false );

					//操作可能
					SilverMenu.Menu.OperateEnable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON4F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraMoveToB( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false );

					yield return null;

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 4 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}
				// Going up from 4F is gated by the scenario. Below step 6, the camera is stopped,
				// the message "MSG_S2P2S00_0000" is shown, and the floor stays 4.
				case 4:
				{
					// With ScenarioStep 5 this branch runs and BuildPos stays 4. With 6 or more
					// the code skips past it and builds 5F.
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) < 6 )
					{
						// カメラを止める
						SilverMenu.Menu.CameraMoveCancel();

						// メニュー操作禁止
						SilverMenu.Menu.OperateDisableB();

						yield return null;

						// The message is issued with the menu disabled. Operation is turned back
						// on one step later, and the operate flag is not changed on this path.
						MessageWindowManager.Speak( "MSG_S2P2S00_0000" );

						yield return null;

						SilverMenu.Menu.OperateEnable();

						yield break;
					}

					//操作不可
					SilverMenu.Menu.SetOperateFlag( 0 );
					SilverMenu.Menu.OperateDisable();

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -1 );
					}

					// From here on this is the usual floor swap, going from 4F to 5F with
					// transitionNo 3.
					Common.WindowGeneric< int >.FadeOut( 30 );

					yield return null;

					SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_2_TYPHOON4F" );
					SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON5F" );

					yield return null;

					//見えなくしておく
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON5F", 0 );

					//外観モード指定
					transitionNo = 3;

					//５Ｆのカーテンを開くアニメーション開始
					ScriptManager.EventCall( (int)Event.CURTAIN_SET );

					while( ScriptManager.GetEventState( (int)Event.CURTAIN_SET ) == true )
					{
						yield return null;
					}


					SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_5F" );

					yield return null;

					Common.WindowGeneric< int >.SetWH( 140, 380 );


					//字幕の設定
					JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP5F", "JIMAKU_NODISP", false );

					// プレハブを表示しておく
					if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 && FlagManager.GetFlag( FlagManager.ID.BoatMove ) == false )
					{
						FaceContact.SetStayViewPoint( "CHZU", -2 );
					}

					Common.WindowGeneric< int >.FadeIn( 30 );

					//見えるようにする
					SolneVik.Window3DGeneric< int >.Visible( "SPE_SPC_2_TYPHOON5F", 1 );

					//今いる場所に合わせた視点に変更
					SolneVik.Window3DGeneric< int >.CameraMoveTo( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false );

					// This case moves the camera with CameraMoveTo instead of CameraMoveToB. It
					// also calls OperateEnable here after the move rather than before the fade in,
					// and then stores 5 in BuildPos.
					yield return null;

					//操作可能
					SilverMenu.Menu.OperateEnable();

					//現在いるフロアを更新
					FlagManager.SetValue( FlagManager.ID.BuildPos, 5 );

					//操作可能
					SilverMenu.Menu.SetOperateFlag( 1 );

					yield break;
				}
			}
		}
	}


	/// <summary>
	///	庭移動モード
	/// </summary>
	public IEnumerator NiwaMode()
	{
		// The mode runs only when the camera's move option is NO_MOVE. It sets the garden subtitle
		// with input off and then re-enables input once the camera has stopped.
		if( SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.NO_MOVE )
		{
			// 操作不可
			SilverMenu.Menu.OperateDisable();

			//字幕の設定
			JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP_NIWA", "JIMAKU_NODISP" );

			yield return null;

			// カメラの移動が終わるまで待つ
			while( SolneVik.Window3DGeneric< int >.IsCameraMove() == true )
			{
				// The loop checks IsCameraMove once per resume and ends when it returns false,
				// with no time limit.
				yield return null;
			}

			// 操作可能
			SilverMenu.Menu.OperateEnableB();
		}
	}


	/// <summary>
	///	駐車場から１Ｆへの移動モード
	/// </summary>
	public IEnumerator TyphoonEnterMode()
	{
		// This moves the player from the parking model into the first floor and leaves BuildPos
		// unchanged, so the floor is only shown through the info window and subtitle.
		if( SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.NO_MOVE )
		{
			// BoatMove is cleared first, so afterwards the "CHZU" checks in the floor modes depend
			// only on ScenarioStep being 2.
			FlagManager.SetFlag( FlagManager.ID.BoatMove, false );

			// At ScenarioStep 2 the faces "MORI", "KAWA", "SEI1", "SEI2" and "MIZO" are released
			// before the scene changes. At other steps they are left as they are.
			if( FlagManager.GetValue( FlagManager.ID.ScenarioStep ) == 2 )
			{
				FaceContact.FaceRelease( "MORI" );
				FaceContact.FaceRelease( "KAWA" );
				FaceContact.FaceRelease( "SEI1" );
				FaceContact.FaceRelease( "SEI2" );
				FaceContact.FaceRelease( "MIZO" );
			}

			//操作不可
			SilverMenu.Menu.SetOperateFlag( 0 );
			SilverMenu.Menu.OperateDisable();

			yield return null;

			// The TimeWait calls are spaced out by yields. The coroutine itself does not wait on
			// them, so any actual pause comes from how SystemManager handles the waits.
			SystemManager.TimeWait( 2 );

			yield return null;

			SystemManager.TimeWait( 2 );

			yield return null;

			yield return null;

			// The forward camera move, the wait of 30 and the fade out of 15 all run before the
			// window is closed, so the parking view is no longer shown by the time its model is
			// destroyed.
			SolneVik.Window3DGeneric< int >.CameraMoveTo( SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false );

			yield return null;

			SystemManager.TimeWait( 30 );

			yield return null;

			Common.WindowGeneric< int >.FadeOut( 15 );
			SystemManager.TimeWait( 40 );

			yield return null;

			// The window is closed one step before the parking model is destroyed and the 1F model
			// is created.
			Common.WindowGeneric< int >.CloseB();

			yield return null;

			// Here the parking model is destroyed and the 1F model created. Three further yields
			// follow before the window is sized and the view point is set.
			SolneVik.Window3DGeneric< int >.Destroy( "SPE_SPC_5_T_PARKING" );
			SolneVik.Window3DGeneric< int >.CreateB( "SPE_SPC_2_TYPHOON1F" );

			yield return null;

			yield return null;

			yield return null;

			Common.WindowGeneric< int >.SetWH( 140, 380 );

			//今いる場所に合わせた視点に変更
			SolneVik.Window3DGeneric< int >.CameraSetViewPoint( 5, 2 );

			// LO_RC is set as the open/close ID just before OpenB and put back to the default ID
			// right after, so only that OpenB call runs with LO_RC.
			Common.WindowGeneric< int >.SetOpclID( FilmWindowBase.OPCL.WINOPCL_LO_RC );
			SilverMenu.Menu.SetNorthDir( 0 );
			// The fade in of 1 runs before SetLocation and OpenB, and OperateEnableB is called in
			// the same step.
			Common.WindowGeneric< int >.FadeIn( 1 );
			SilverMenu.Menu.OperateEnableB();

			yield return null;

			SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F" );
			Common.WindowGeneric< int >.OpenB();

			yield return null;

			Common.WindowGeneric< int >.SetOpclID( FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID );

			//字幕の設定
			JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP1F", "JIMAKU_NODISP", false );

			// The operate flag is set to 1 only after the subtitle is set and one more step has
			// passed, which makes it the last step of the entry sequence.
			yield return null;

			//操作可能
			SilverMenu.Menu.SetOperateFlag( 1 );
		}
	}

	#endregion
}
