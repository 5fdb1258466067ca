/*
 * Coroutines for one talk scene. Each speaks lines through MessageWindowManager and yields after
 * each line, then ends by re-enabling menu operation and yielding once more. EventMRi0 plays a
 * fixed exchange, restores the window settings, and gives each character its event id, view point
 * and direction. EventMRi1, EventMRi2, EventMZi1e2 and EventMZi2 each keep a counter in
 * FlagManager values 12, 10, 13 and 11, so a repeated talk gives the next line. EventMRi2 and
 * EventMZi2 also check flags 6, 7, 8 and 9 so that event 15 is run at most once, with flag 9
 * recording that it ran.
 */
using UnityEngine;
using System.Collections;

public partial class SpeScript : MonoBehaviour, ISilverChapter {
	public	IEnumerator EventMRi0(){
		// The four others get view point -1 and MORI gets -2 before the exchange; all of them
		// except MIZO get 10 afterwards, and MIZO gets 10 only when value 11 is positive.
		FaceContact.SetStayViewPoint( "KAWA"	, -1);
		FaceContact.SetStayViewPoint( "SEI2"	, -1);
		FaceContact.SetStayViewPoint( "SEI1"	, -1);
		FaceContact.SetStayViewPoint( "MIZO"	, -1);

		//モリタ
		FaceContact.SetStayViewPoint("MORI", -2);
		FaceContact.FaceRelease("SEI1");
		// For the exchange, MORI and CHZU are taken out of allocation and pinned to positions 7
		// and 10, and the message window gets fixed coordinates with no FX. The allocation modes
		// go back to ENABLE and the FX to FX_AUTO once the exchange ends.
		FaceManager.FaceSetAllocMode("MORI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		FaceManager.FaceSetPosID("MORI", 7);
		FaceManager.FaceSetAllocMode("CHZU", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		FaceManager.FaceSetPosID("CHZU", 10);
		MessageWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MessageWindowManager.SetXY(70,224);
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

		MessageWindowManager.Speak("SRF_MR_S2P02S05_0000");
		yield return null;
		// X moves from 70 to 62 after the first line, and 62 holds for every later line until the
		// move to (128,64).
		MessageWindowManager.SetXY(62,224);
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0230");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S2P02S05_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_0240");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S2P02S05_1000");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S2P02S05_1000");
		yield return null;
		// The window moves and TimeWait(90) runs before KOUI's only line in this method; KOUI's
		// face is disabled just for that line and set back to normal right after.
		MessageWindowManager.SetXY(128,64);
		SystemManager.TimeWait(90);
		yield return null;
		FaceManager.SetFaceMode( "KOUI", FaceManager.FACE_MODE.FACE_DISABLE );
		MessageWindowManager.Speak("SRF_KO_S2P02S05_1000");
		yield return null;
		FaceManager.SetFaceMode( "KOUI", FaceManager.FACE_MODE.FACE_NORMAL );

		MessageWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		FaceManager.FaceSetAllocMode("MORI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		FaceManager.FaceSetAllocMode("CHZU", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		FaceContact.FaceRelease("CHZU");
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

		// Flag 6 picks KAWA's event id: 11 while the flag is clear, 14 once it is set.
		if(!FlagManager.GetFlag(6)){
			FaceContact.EventId( "KAWA"	, 11);
		}else{
			FaceContact.EventId( "KAWA"	, 14);
		}
		FaceContact.SetStayViewPoint( "KAWA"	, 10);
		FaceContact.SetStayDirection( "KAWA"	, 3);

		FaceContact.EventId( "SEI1"	, 12);
		FaceContact.SetStayViewPoint( "SEI1"	, 10);
		FaceContact.SetStayDirection( "SEI1"	, 2);

		// MIZO is placed only when value 11 is above zero; the first pass of EventMZi2 sets it to
		// 1 and gives MIZO the same event 18, view point 10 and direction 0.
		if( FlagManager.GetValue(11) > 0){
			FaceContact.EventId( "MIZO", 18);
			FaceContact.SetStayViewPoint( "MIZO"	, 10);
			FaceContact.SetStayDirection( "MIZO"	, 0);
		}

		FaceContact.EventId( "SEI2"	, 13);
		FaceContact.SetStayViewPoint( "SEI2"	, 10);
		FaceContact.SetStayDirection( "SEI2"	, 0);

		// The event check flag is set only after the other characters have their event ids, and
		// before MORI gets 16 and input is re-enabled.
		SolneVik.Window3DGeneric<int>.SetEventCheckFlag(true);

		FaceContact.EventId( "MORI", 16);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}


	public	IEnumerator EventMRi1(){
		switch( FlagManager.GetValue( 12 ) ){
		case 1:
			MessageWindowManager.Speak( "SRF_MR_S2P02S05_0140" );
			yield return null;
			FlagManager.SetValue( 12, 2 );
			break;
		case 2:
			MessageWindowManager.Speak( "SRF_MR_S2P02S05_0150" );
			yield return null;
			FlagManager.SetValue( 12, 3 );
			break;
		case 3:
			MessageWindowManager.Speak( "SRF_MR_S2P02S05_0160" );
			yield return null;
			FlagManager.SetValue( 12, 4 );
			break;
		default:
			if( FlagManager.GetValue( 12 ) >= 4 )
			{
				if( FlagManager.GetFlag( 11 ) == true )
				{
					MessageWindowManager.Speak( "SRF_MR_S2P02S05_0160" );
				}
				else
				{
					MessageWindowManager.Speak( "SRF_MR_S2P02S05_0170" );
				}
				yield return null;
				FlagManager.SetValue( 12, 5 );
			}
			else
			{
				MessageWindowManager.Speak( "SRF_MR_S2P02S05_0130" );
				yield return null;
				// Because flag 9 is set on the first talk here, the checks in EventMRi2 and
				// EventMZi2 then skip event 15 and only place MORI.
				FlagManager.SetFlag( 9, true );
				FlagManager.SetValue( 12, 1 );
			}
			break;
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}


	/// <summary>
	/// Counter value 10 follows the same pattern: 0 or below plays 0000 and sets 1, 1 to 3 play
	/// 0010 to 0030 and add one, and 4 or more plays 0040 and sets 5. Every branch sets flag 7.
	/// </summary>
	public	IEnumerator EventMRi2(){
		switch( FlagManager.GetValue( 10 ) ){
		case 1:
			MessageWindowManager.Speak( "SRF_S1_S2P02S05_0010" );
			yield return null;
			FlagManager.SetFlag( 7, true );
			FlagManager.SetValue( 10, 2 );
			break;
		case 2:
			MessageWindowManager.Speak( "SRF_S1_S2P02S05_0020" );
			yield return null;
			FlagManager.SetFlag( 7, true );
			FlagManager.SetValue( 10, 3 );
			break;
		case 3:
			MessageWindowManager.Speak( "SRF_S1_S2P02S05_0030" );
			yield return null;
			FlagManager.SetFlag( 7, true );
			FlagManager.SetValue( 10, 4 );
			break;
		default:
			if( FlagManager.GetValue( 10 ) >= 4 )
			{
				MessageWindowManager.Speak( "SRF_S1_S2P02S05_0040" );
				yield return null;
				FlagManager.SetFlag( 7, true );
				FlagManager.SetValue( 10, 5 );
			}
			else
			{
				MessageWindowManager.Speak( "SRF_S1_S2P02S05_0000" );
				yield return null;
				FlagManager.SetFlag( 7, true );
				FlagManager.SetValue( 10, 1 );
			}
			break;
		}

		// The block runs when flag 9 is set or when flags 6, 7 and 8 are all set. The inner part
		// runs only while flag 9 is clear: it plays event 15 and then sets flag 9, so later calls
		// just give MORI event 16, direction 1 and view point 10.
		if( FlagManager.GetFlag(9) || ( FlagManager.GetFlag(6) == true && FlagManager.GetFlag(7) == true && FlagManager.GetFlag(8) == true ) )
		{
			if( !FlagManager.GetFlag(9) )
			{
				FaceContact.SetStayViewPoint( "SEI1"	, -1);
				FaceContact.EventId( "MORI" , 16);
				FaceContact.SetStayDirection( "MORI" , 1);
				FaceContact.SetStayViewPoint( "MORI" , 10);
				// The camera moves left here; EventMZi2 moves it right at the same point.
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_LEFT, false);
				yield return null;
				ScriptManager.EventCall(15);
				// The loop polls once per yield until event 15 reports it has finished; if
				// GetEventState(15) stays true, this coroutine never ends.
				while( ScriptManager.GetEventState(15) == true )
				{
					yield return null;
				}
				FlagManager.SetFlag( 9 , true );
			}

			FaceContact.EventId( "MORI" , 16);
			FaceContact.SetStayDirection( "MORI" , 1);
			FaceContact.SetStayViewPoint( "MORI" , 10);
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}


	/// <summary>
	/// Counter value 13 has five steps. At 0 or below, 0030 plays and the counter becomes 1; values
	/// 1 to 4 play 0040 to 0070 and add one; at 5 or more, 0080 plays and the counter becomes 6.
	/// Every branch sets flag 8. MIZO is pinned at position 8 without allocation while it speaks
	/// and is re-enabled afterwards.
	/// </summary>
	public	IEnumerator EventMZi1e2(){
		FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		FaceManager.FaceSetPosID("MIZO", 8);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		switch( FlagManager.GetValue( 13 ) ){
		case 1:
			MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0040" );
			yield return null;
			FlagManager.SetFlag( 8, true );
			FlagManager.SetValue( 13, 2 );
			break;
		case 2:
			MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0050" );
			yield return null;
			FlagManager.SetFlag( 8, true );
			FlagManager.SetValue( 13, 3 );
			break;
		case 3:
			MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0060" );
			yield return null;
			FlagManager.SetFlag( 8, true );
			FlagManager.SetValue( 13, 4 );
			break;
		case 4:
			MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0070" );
			yield return null;
			FlagManager.SetFlag( 8, true );
			FlagManager.SetValue( 13, 5 );
			break;
		default:
			if( FlagManager.GetValue( 13 ) >= 5 )
			{
				MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0080" );
				yield return null;
				FlagManager.SetFlag( 8, true );
				FlagManager.SetValue( 13, 6 );
			}
			else
			{
				MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0030" );
				yield return null;
				FlagManager.SetFlag( 8, true );
				FlagManager.SetValue( 13, 1 );
			}
			break;
		}

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}


	/// <summary>
	/// Counter value 11 at 0 or below plays the opening conversation, sets flag 8 and sets the
	/// counter to 1. Values 1 to 3 play 0030 to 0050 and add one, so value 2 plays 0040 and becomes
	/// 3. At 4 or more, 0060 plays and the counter becomes 5. Only the opening branch sets flag 8.
	/// </summary>
	public	IEnumerator EventMZi2(){
		FaceManager.FaceSetAllocMode("SEI2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		FaceManager.FaceSetPosID("SEI2", 6);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);

		switch( FlagManager.GetValue( 11 ) ){
		case 1:
			MessageWindowManager.Speak( "SRF_S2_S2P02S05_0030" );
			yield return null;
			FlagManager.SetValue( 11 , 2 );
			break;
		case 2:
			MessageWindowManager.Speak( "SRF_S2_S2P02S05_0040" );
			yield return null;
			FlagManager.SetValue( 11 , 3 );
			break;
		case 3:
			MessageWindowManager.Speak( "SRF_S2_S2P02S05_0050" );
			yield return null;
			FlagManager.SetValue( 11 , 4 );
			break;
		default:
			if( FlagManager.GetValue( 11 ) >= 4 )
			{
				MessageWindowManager.Speak( "SRF_S2_S2P02S05_0060" );
				yield return null;
				FlagManager.SetValue( 11 , 5 );
			}
			else
			{
				// The opening alternates S2 and MZ lines. Before each S2 line the reallocation
				// order is UL_DL_DR_UR, and before each MZ line it is UL_DR_UR_DL. SEI2 and MIZO
				// stay pinned at positions 6 and 8 for the whole exchange.
				FaceManager.FaceSetAllocMode("SEI2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
				FaceManager.FaceSetPosID("SEI2", 6);
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
				FaceManager.FaceSetPosID("MIZO", 8);
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
				MessageWindowManager.Speak( "SRF_S2_S2P02S05_0000" );
				yield return null;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0000" );
				yield return null;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
				MessageWindowManager.Speak( "SRF_S2_S2P02S05_0010" );
				yield return null;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0010" );
				yield return null;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
				MessageWindowManager.Speak( "SRF_S2_S2P02S05_0020" );
				yield return null;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				MessageWindowManager.Speak( "SRF_MZ_S2P02S05_0020" );
				yield return null;
				FlagManager.SetFlag( 8, true );
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				FaceManager.FaceSetAllocMode("SEI2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
				FlagManager.SetValue( 11 , 1 );
				// MIZO gets the same event id, view point and direction that EventMRi0 assigns
				// when value 11 is positive.
				FaceContact.EventId( "MIZO", 18);
				FaceContact.SetStayViewPoint( "MIZO"	, 10);
				FaceContact.SetStayDirection( "MIZO"	, 0);
			}
			break;
		}
		// Whatever branch ran, the order goes back to UL_DR_UR_DL and SEI2 rejoins allocation
		// before the shared flag check.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FaceManager.FaceSetAllocMode("SEI2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// This is the same check as in EventMRi2, but it clears the view points of SEI2 and MIZO
		// and moves the camera right before event 15.
		if( FlagManager.GetFlag(9) || ( FlagManager.GetFlag(6) == true && FlagManager.GetFlag(7) == true && FlagManager.GetFlag(8) == true ) )
		{
			if( !FlagManager.GetFlag(9) )
			{
				FaceContact.SetStayViewPoint( "SEI2"	, -1);
				FaceContact.SetStayViewPoint( "MIZO"	, -1);
				FaceContact.EventId( "MORI" , 16);
				FaceContact.SetStayDirection( "MORI" , 1);
				FaceContact.SetStayViewPoint( "MORI" , 10);
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_RIGHT, false);
				yield return null;
				ScriptManager.EventCall(15);
				while( ScriptManager.GetEventState(15) == true )
				{
					yield return null;
				}
				FlagManager.SetFlag( 9 , true );
			}

			FaceContact.EventId( "MORI" , 16);
			FaceContact.SetStayDirection( "MORI" , 1);
			FaceContact.SetStayViewPoint( "MORI" , 10);
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Acts only when CameraGetMoveOption() returns 0. In scene 6 with flag 16 clear, KOUI speaks
	/// with its face disabled for that line. In any other scene, the S1 line plays only in scene 2
	/// while flag 11 is clear. Each branch cancels camera movement and disables operation, then
	/// yields before speaking.
	/// </summary>
	public IEnumerator EventHidden(){
		if(SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == 0){
			if(FlagManager.GetValue( FlagValueID.SCENE ) == 6){
				if(!FlagManager.GetFlag(16)){
					SilverMenu.Menu.CameraMoveCancel();
					SilverMenu.Menu.OperateDisable();
					yield return null;

					FaceManager.SetFaceMode( "KOUI", FaceManager.FACE_MODE.FACE_DISABLE );
					MessageWindowManager.Speak( "SRF_KO_S2P02S05_1000" );
					yield return null;
					FaceManager.SetFaceMode( "KOUI", FaceManager.FACE_MODE.FACE_NORMAL );
					SilverMenu.Menu.OperateEnableB(null);
					yield return null;
				}
			}else{
				if(FlagManager.GetValue( FlagValueID.SCENE ) == 2 && FlagManager.GetFlag(11) == false){
					SilverMenu.Menu.CameraMoveCancel();
					SilverMenu.Menu.OperateDisable();
					yield return null;

					MessageWindowManager.Speak( "SRF_S1_S2P02S05_0050" );
					yield return null;
				}
			}
		}
		// This re-enables operation on every path, including when neither branch spoke.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}


}
