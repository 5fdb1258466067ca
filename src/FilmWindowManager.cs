/*
 * Keeps a priority-ordered list of film windows, gives each a screen corner by a configurable
 * order, and searches for window and face-portrait positions that overlap other windows as little
 * as possible. It also wraps message-window fades, film playback and player locking as coroutines
 * or forwarding calls. Most static methods forward to the single Instance set in Awake, so Awake
 * must have run first. A window joins the list through GetOpenAlloc, sorted by priority, and
 * leaves through Close. Its corner comes from its index among auto-positioned windows ahead of it.
 * SearchAllocPos then scans the screen edges from that corner, counting only windows earlier in
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class FilmWindowManager : MonoBehaviour 
{
	/// <summary>
	/// Margins of the area that searched window positions and face rects must fit inside, in
	/// GetWindowRect's units. SearchAllocPos's fallback measures them against a 1920 by 1440
	/// screen: 1920-1824=96 and 1440-1320=120.
	/// </summary>
	public const float WINDOW_LIMIT_LEFT = 96.0f;
	public const float WINDOW_LIMIT_TOP = 168.0f;
	public const float WINDOW_LIMIT_RIGHT = 1824.0f; //1920-96
	public const float WINDOW_LIMIT_BOTTOM = 1320.0f; //1440-120
	/// <summary>
	/// Size of every face rect built by GetFaceAllocRect. The split values are the gap left between
	/// the face and the message window.
	/// </summary>
	public const float FACE_WIDTH = 312;
	public const float FACE_HEIGHT = 384;
	public const float MESFACE_SPLIT_W = 12;
	public const float MESFACE_SPLIT_H = 12;

	/// <summary>
	/// Face position ids, matching the cases of GetFaceAllocRect. Ids 0-2 sit left of the message
	/// window, aligned to its top, centre and bottom. Ids 3-5 sit to its right. Ids 6-8 sit above
	/// it, aligned left, centre and right. Ids 9-11 sit below it. No case handles -1, and
	/// FACE_MESPOS_NUM is the count of real ids.
	/// </summary>
	public const int FACE_MESIGNORE_POS = -1;
	public const int FACE_MESLU_POS = 0;
	public const int FACE_MESLC_POS = 1;
	public const int FACE_MESLD_POS = 2;
	public const int FACE_MESRU_POS = 3;
	public const int FACE_MESRC_POS = 4;
	public const int FACE_MESRD_POS = 5;
	public const int FACE_MESUL_POS = 6;
	public const int FACE_MESUC_POS = 7;
	public const int FACE_MESUR_POS = 8;
	public const int FACE_MESDL_POS = 9;
	public const int FACE_MESDC_POS = 10;
	public const int FACE_MESDR_POS = 11;
	public const int FACE_MESPOS_NUM = 12;

	/// <summary>
	/// Step sizes of the edge scans in the _SearchAllocPos* methods. Each candidate moves 96 units
	/// along an edge.
	/// </summary>
	private const float SEARCH_BLOCK_WIDTH = 96;
	private const float SEARCH_BLOCK_HEIGHT = 96;
	private const float SEARCH_BLOCK_XMARGIN = 96;
	private const float SEARCH_BLOCK_YMARGIN = 168;

	/// <summary>
	/// Each four-corner value lists the corners handed to the first through fourth auto-positioned
	/// windows in _GetAlloc. The four single-corner values put every window in that one corner. An
	/// index above 3 matches no inner case and gets LU.
	/// </summary>
	public enum ORDER {
		WALLOC_ORDER_UL_DR_UR_DL = 0,
		WALLOC_ORDER_UR_DL_UL_DR,
		WALLOC_ORDER_DL_UR_DR_UL,
		WALLOC_ORDER_DR_UL_DL_UR,

		WALLOC_ORDER_UL,
		WALLOC_ORDER_UR,
		WALLOC_ORDER_DL,
		WALLOC_ORDER_DR,

		WALLOC_ORDER_UL_UR_DL_DR ,
		WALLOC_ORDER_UR_UL_DR_DL,
		WALLOC_ORDER_DL_DR_UL_UR,
		WALLOC_ORDER_DR_DL_UR_UL,

		WALLOC_ORDER_UL_UR_DR_DL,
		WALLOC_ORDER_UR_UL_DL_DR,
		WALLOC_ORDER_DL_DR_UR_UL,
		WALLOC_ORDER_DR_DL_UL_UR,

		WALLOC_ORDER_UL_DL_DR_UR,
		WALLOC_ORDER_UR_DR_DL_UL,
		WALLOC_ORDER_DL_UL_UR_DR,
		WALLOC_ORDER_DR_UR_UL_DL,

	};

	// A window's states by the names LunScript.StartEvents compares GetState with.
	public static class WINSTATE {
		public const FilmWindowBase.State WINDOW_STATE_CLOSE = FilmWindowBase.State.WINDOW_CLOSED;
	}

	public enum WIN_ALLOC {
		WINDOW_ALLOC_DISABLE = 0,	// 割当無効
		WINDOW_ALLOC_PSEUDO,		// 仮割当
		WINDOW_ALLOC_ENABLE,		// 確定割当
	}
	/// <summary>
	/// Set in Awake. Most static wrappers use it without a null check; only SearchAllocPos tests
	/// it.
	/// </summary>
	public static FilmWindowManager Instance;

	/// <summary>
	/// Read by _GetAlloc on each call. A changed order reaches existing windows only when they next
	/// ask for a corner or on ReAlloc.
	/// </summary>
	[SerializeField]
	private ORDER order;
	[SerializeField]
	private MessageWindowManager messageWindow;
	/// <summary>
	/// Kept in ascending priority by _GetWindowAlloc's insertion. A window's index here decides
	/// both its corner and which windows its position search avoids.
	/// </summary>
	List<FilmWindowBase> list = new List<FilmWindowBase>();

	/// <summary>
	/// Only stored and returned here. The frame color starts as Color's default, while the cursor
	/// color starts cyan.
	/// </summary>
	private Color filmWindowFrameColor;
	private Color lockonCursorColor = Color.cyan;

	/// <summary>
	/// One row per message-window corner: row 0 for RU, 1 for LU or FREE, 2 for RD and 3 for LD.
	/// Each row lists all 12 face ids in the order they are tried. For example, with the message
	/// window at LU, the face tries right-top (3) first, then above-right (8).
	/// </summary>
	int[,] face_posid = {
		{0,6,2,8,3,9,5,11,1,7,4,10 },
		{3,8,5,6,0,11,2,9,4,7,1,10 },
		{2,9,0,11,5,6,3,8,1,10,4,7 },
		{5,11,3,9,2,8,0,6,4,10,1,7 },
	};

    //--------------------------------------------------------------------------
    void Awake () 
    {
		// Setting Instance here means a static call made before this Awake runs would dereference
		// null.
		Instance = this;
	}

	/// <summary>
	/// The allocation mode of the film windows' message window, the one the lines are spoken in.
	/// </summary>
	public static void SetAllocMode(WIN_ALLOC alloc)
	{
		MessageWindowManager.SetAllocMode(alloc);
	}

	/// <summary>
	/// The position of the film windows' message window.
	/// </summary>
	public static void SetXY(int x, int y)
	{
		MessageWindowManager.SetXY(x, y);
	}

	/// <summary>
	/// The size of the film windows' message window.
	/// </summary>
	public static void SetWH(int w, int h)
	{
		MessageWindowManager.SetWH(w, h);
	}

	/// <summary>
	/// Only stores the order. Windows move to their new corners on the next ReAlloc.
	/// </summary>
	public static void SetReAllocOrder(ORDER _order)
    {
		Instance._SetReAllocOrder(_order);
	}
	public void _SetReAllocOrder(ORDER _order)
    {
		order = _order;
	}

	public static void ReAlloc()
    {
		Instance._ReAlloc();
	}
	/// <summary>
	/// Recomputes each placed window's corner from its current list index and the current order,
	/// and starts AllocMove toward it. Windows at FREE are skipped but still keep their index, so
	/// they can shift the corners of later windows.
	/// </summary>
	public void _ReAlloc()
    {
		for( int i=0 ; i<list.Count ; i++ )
        {
			if( list[i]._GetAllocPos()!=FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE ) 
            {
				list[i].AllocMove( _GetAlloc(i) );
			}
		}
	}

	public static bool IsAllocMove()
    {
		return Instance._IsAllocMove();
	}

	/// <summary>
	/// Polled once per frame by _LoadMessage. It is true while any listed window is still in
	/// WINDOW_MOVE.
	/// </summary>
	public bool _IsAllocMove()
    {
		for( int i=0 ; i<list.Count ; i++ )
        {
			if( list[i].GetState() == FilmWindowBase.State.WINDOW_MOVE )
            {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Registers the window on its first call, so calling this is what puts a window into the list.
	/// </summary>
	public static FilmWindowBase.ALLOC_POS GetOpenAlloc( FilmWindowBase window ) 
    {
		return Instance._GetWindowAlloc(window);
	}

	public static void Close( FilmWindowBase window ) 
    {
		Instance._Close(window);
	}

	/// <summary>
	/// Removes only the first reference match; a window not in the list leaves it unchanged. Later
	/// windows shift down one index, so their corners change on the next ReAlloc.
	/// </summary>
	public void _Close( FilmWindowBase window ) 
    {
		for( int i=0 ; i<list.Count ; i++ ) 
        {
			if( list[i] == window ) 
            {
				list.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// One pass both looks the window up and finds its insertion point. If the window is already
	/// present, its current corner is returned and nothing is inserted. Otherwise n ends just after
	/// the last window whose priority is at most the new one.
	/// </summary>
	public FilmWindowBase.ALLOC_POS _GetWindowAlloc( FilmWindowBase window ) 
    {
		int n= 0;

		for( int i=0 ; i<list.Count ; i++ ) 
        {
			if( list[i] == window ) 
            {
				return _GetAlloc(i);
			}
			// Example: with priorities [1,3,3,5] and a new window of priority 3, n becomes 3. The
			// new window goes after both 3s and before 5, so ties keep arrival order.
			if( list[i].GetPriority() <= window.GetPriority() ) 
            {
				n = i+1;
			}
		}
		list.Insert(n,window);

		return _GetAlloc(n);
	}
	/// <summary>
	/// Turns a list index into a corner. Windows ahead of it with auto position off are subtracted,
	/// so they take no corner slot. Example: list [A auto, B manual, C auto] gives C index 2, then
	/// num 1, which is RD under WALLOC_ORDER_UL_DR_UR_DL.
	/// </summary>
	public FilmWindowBase.ALLOC_POS _GetAlloc( int num ) 
    {
		FilmWindowBase.ALLOC_POS pos = FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;

		// The bound n is copied from num first, because num is decremented inside the loop.
		for( int i=0, n=num ; i<n ; i++ ) 
        {
			if( list[i]._GetAutoPosition()==false ) 
            {
				num--;
			}
		}
		// An order with no case, or a num above 3, leaves pos at LU.
		switch( order ) {
		case ORDER.WALLOC_ORDER_UL_DR_UR_DL:
			switch( num ) 
            {
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_UR_DL_UL_DR:
			switch( num ) 
            {
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_DL_UR_DR_UL:
			switch( num ) 
            {
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_DR_UL_DL_UR:
			switch( num ) 
            {
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			}
			break;
		// Single-corner orders ignore num, so every auto-positioned window gets the same corner.
		case ORDER.WALLOC_ORDER_UL:
			pos = FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
			break;
		case ORDER.WALLOC_ORDER_UR:
			pos = FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
			break;
		case ORDER.WALLOC_ORDER_DL:
			pos = FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
			break;
		case ORDER.WALLOC_ORDER_DR:
			pos = FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
			break;
		case ORDER.WALLOC_ORDER_UL_UR_DL_DR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_UR_UL_DR_DL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_DL_DR_UL_UR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			}
			break;
		case ORDER.WALLOC_ORDER_DR_DL_UR_UL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DL_DR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_DL_DR_UR_UL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_DR_DL_UL_UR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_DL_UL_UR_DR:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			}
			break;
		case FilmWindowManager.ORDER.WALLOC_ORDER_DR_UR_UL_DL:
			switch( num )
			{
			case 0:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD;
				break;
			case 1:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU;
				break;
			case 2:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU;
				break;
			case 3:
				pos =FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD;
				break;
			}
			break;
        }
		return	pos;
	}

	public static Vector2 GetFaceAllocPos(FaceManager.FaceData faceData)
    {
		return Instance._GetFaceAllocPos( faceData );
	}
	/// <summary>
	/// Returns the top-left of the face rect and sets the side of the face window's effect. With
	/// manualAlloc, the stored allocPos is used as given. Otherwise the row for the message
	/// window's corner is tried in order: off-limit candidates are skipped, and the
	/// least-overlapping one is written back into faceData.allocPos. If every candidate is
	/// off-limit, the result stays (0,0) and allocPos is unchanged.
	/// </summary>
	public Vector2 _GetFaceAllocPos(FaceManager.FaceData faceData)
    {
		float x = 0;
		float y = 0;

		if (faceData.manualAlloc) 
        {
			Rect rect = GetFaceAllocRect( faceData.allocPos );
			x = rect.x;
			y = rect.y;

			// With FX_AUTO, the side follows the face id: left-column, top-left, top-centre,
			// bottom-left and bottom-centre ids go left, and the rest go right. An id outside 0-11
			// leaves the effect as it was, and GetFaceAllocRect returns (0,0) for it.
			if( FaceWindowManager.Instance.window.fxPos == FilmWindowBase.FX_POS.FX_AUTO ) 
            {
				switch( faceData.allocPos ) 
                {
				case FACE_MESLU_POS:
				case FACE_MESLC_POS:
				case FACE_MESLD_POS:
				case FACE_MESUL_POS:
				case FACE_MESUC_POS:
				case FACE_MESDL_POS:
				case FACE_MESDC_POS:
					FaceWindowManager.Instance.window.FXSetActive( true );
					FaceWindowManager.Instance.window.FXSetLeft();
					break;
				case FACE_MESRU_POS:
				case FACE_MESRC_POS:
				case FACE_MESRD_POS:
				case FACE_MESUR_POS:
				case FACE_MESDR_POS:
					FaceWindowManager.Instance.window.FXSetActive( true );
					FaceWindowManager.Instance.window.FXSetRight();
					break;
				} 
            } 
            else
            {
				switch( FaceWindowManager.Instance.window.fxPos ) 
                {
				case FilmWindowBase.FX_POS.FX_NONE:
					FaceWindowManager.Instance.window.FXSetActive(false);
					break;
				case FilmWindowBase.FX_POS.FX_RIGHT:
					FaceWindowManager.Instance.window.FXSetActive( true );
					FaceWindowManager.Instance.window.FXSetRight();
					break;
				case FilmWindowBase.FX_POS.FX_LEFT:
					FaceWindowManager.Instance.window.FXSetActive(true);
					FaceWindowManager.Instance.window.FXSetLeft();
					break;
				}
			}
		} 
        else
        {
			// Maps the message window's corner to a face_posid row. FREE shares LU's row, and any
			// other value keeps row 0.
			int mesAlloc = 0;
			switch( messageWindow.GetAllocPos() ) 
            {
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU:
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE:
				mesAlloc = 1;
				break;
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD:
				mesAlloc = 3;
				break;
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD:
				mesAlloc = 2;
				break;
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU:
				mesAlloc = 0;
				break;
			}

			// minOverlap starts at int.MaxValue, so the first on-screen candidate is always taken.
			// minOverlapAlloc stays -1 only if none is on screen.
			int minOverlap = int.MaxValue;
			int minOverlapAlloc = -1;

			for( int fceAlloc=0 ; fceAlloc<FACE_MESPOS_NUM ; fceAlloc++ ) 
            {
                int overlap = 0;
                int alloc = face_posid[mesAlloc, fceAlloc];
                Rect rect = GetFaceAllocRect(alloc);

                //画面外はNG
                if ( (rect.x < WINDOW_LIMIT_LEFT) ||
                     (rect.x+rect.width > WINDOW_LIMIT_RIGHT) ||
                     (rect.y < WINDOW_LIMIT_TOP) ||
                     (rect.y+rect.height > WINDOW_LIMIT_BOTTOM) )
                {
                    continue;
                }
                for ( int a= 0 ; a<list.Count ; a++ )
				{
					// The message window is left out because the face is placed around it on
					// purpose.
					if( list[a]==messageWindow ) 
					{
						continue;
					}
					Rect wrect =list[a].GetWindowRect();

					if( rect.Overlaps(wrect) ) 
					{
						overlap = AllocJudgeOverlapRect( rect, wrect );
					}
				}
				// The strict comparison keeps the earliest candidate on ties, so the row order
				// breaks them. A zero overlap ends the search at once.
				if( overlap <minOverlap ) 
				{
					minOverlap = overlap;
					minOverlapAlloc = alloc;
					faceData.allocPos = alloc;
					x = rect.x;
					y = rect.y;

					if( minOverlap ==0 ) {
						break;
					}
				}
			}
			// In this path the side follows the chosen id whatever fxPos is set to, and
			// FXSetActive is not called. A value of -1 matches no case and changes nothing.
			switch( minOverlapAlloc ) 
			{
			case FACE_MESLU_POS:
			case FACE_MESLC_POS:
			case FACE_MESLD_POS:

			case FACE_MESUL_POS:
			case FACE_MESUC_POS:
			case FACE_MESDL_POS:
			case FACE_MESDC_POS:
				FaceWindowManager.Instance.window.FXSetLeft();
				break;

			case FACE_MESRU_POS:
			case FACE_MESRC_POS:
			case FACE_MESRD_POS:

			case FACE_MESUR_POS:
			case FACE_MESDR_POS:
				FaceWindowManager.Instance.window.FXSetRight();
				break;
			}
		}

		return new Vector2( x,y );
	}
	/// <summary>
	/// Builds a FACE_WIDTH by FACE_HEIGHT rect beside the message window, with "up" meaning smaller
	/// y. Example: a message rect at x=600, y=900, 720 by 300 gives id 0 at (276,900) and id 1 at
	/// y=900+150-192=858. It gives id 7 at x=600+360-156=804, y=900-384-12=504. An unknown id
	/// yields a rect at (0,0).
	/// </summary>
	public Rect GetFaceAllocRect( int alloc ) 
	{
		float x = 0;
		float y = 0;
		Rect rect = messageWindow.GetWindowRect();
		switch(alloc)
		{
		case FilmWindowManager.FACE_MESLU_POS:
			x = rect.x - FilmWindowManager.FACE_WIDTH -FilmWindowManager.MESFACE_SPLIT_W ;
			y = rect.y ;
			break;
		case FilmWindowManager.FACE_MESLC_POS:
			x = rect.x - FilmWindowManager.FACE_WIDTH -FilmWindowManager.MESFACE_SPLIT_W ;
			y = rect.y + rect.height / 2 - FilmWindowManager.FACE_HEIGHT / 2;
			break;
		case FilmWindowManager.FACE_MESLD_POS:
			x = rect.x - FilmWindowManager.FACE_WIDTH -FilmWindowManager.MESFACE_SPLIT_W ;
			y = rect.y + rect.height - FilmWindowManager.FACE_HEIGHT;
			break;
		case FilmWindowManager.FACE_MESRU_POS:
			x = rect.x + rect.width + FilmWindowManager.MESFACE_SPLIT_W;
			y = rect.y;
			break;
		case FilmWindowManager.FACE_MESRC_POS:
			x = rect.x + rect.width +FilmWindowManager.MESFACE_SPLIT_W;
			y = rect.y + rect.height / 2 - FilmWindowManager.FACE_HEIGHT / 2;
			break;
		case FilmWindowManager.FACE_MESRD_POS:
			x = rect.x + rect.width +FilmWindowManager.MESFACE_SPLIT_W;
			y = rect.y + rect.height - FilmWindowManager.FACE_HEIGHT;
			break;
		case FilmWindowManager.FACE_MESUL_POS:
			x = rect.x;
			y = rect.y - FilmWindowManager.FACE_HEIGHT - FilmWindowManager.MESFACE_SPLIT_H  ;
			break;
		case FilmWindowManager.FACE_MESUC_POS:
			x = rect.x+ (rect.width / 2) - (FilmWindowManager.FACE_WIDTH / 2);
			y = rect.y - FilmWindowManager.FACE_HEIGHT - FilmWindowManager.MESFACE_SPLIT_H  ;
			break;
		case FilmWindowManager.FACE_MESUR_POS:
			x = rect.x + rect.width  - FilmWindowManager.FACE_WIDTH;
			y = rect.y - FilmWindowManager.FACE_HEIGHT - FilmWindowManager.MESFACE_SPLIT_H  ;
			break;
		case FilmWindowManager.FACE_MESDL_POS:
			x = rect.x;
			y = rect.y + rect.height + FilmWindowManager.MESFACE_SPLIT_H ;
			break;
		case FilmWindowManager.FACE_MESDC_POS:
			x = rect.x + (rect.width / 2) - (FilmWindowManager.FACE_WIDTH / 2);
			y = rect.y + rect.height + FilmWindowManager.MESFACE_SPLIT_H ;
			break;
		case FilmWindowManager.FACE_MESDR_POS:
			x = rect.x + rect.width  - FilmWindowManager.FACE_WIDTH;
			y = rect.y + rect.height + FilmWindowManager.MESFACE_SPLIT_H ;
			break;
		}

		return new Rect( x,y, FilmWindowManager.FACE_WIDTH, FilmWindowManager.FACE_HEIGHT );
	}
	/// <summary>
	/// Returns the intersection area of two rects, truncated to int. Along each axis, the overlap
	/// is the left rect's far edge minus the right rect's start, capped by the smaller size.
	/// Example: x=100 with width 300 against x=250 with width 400 gives min(400-250, 300)=150. A
	/// zero or negative span returns 0.
	/// </summary>
	private int AllocJudgeOverlapRect( Rect rect0, Rect rect1 )
	{
		float width;

		if( rect0.x == rect1.x ) 
		{
			width = Mathf.Min(rect0.width , rect1.width);
		} else if( rect0.x > rect1.x ) 
		{
			width = Mathf.Min( rect1.x + rect1.width - rect0.x , Mathf.Min(rect0.width , rect1.width) );
		} else 
		{
			width = Mathf.Min( rect0.x + rect0.width  - rect1.x , Mathf.Min(rect0.width , rect1.width) );
		}
		if( width <= 0 ) {
			return	0;
		}
		float height;

		if( rect0.y == rect1.y ) 
		{
			height= Mathf.Min(rect0.height , rect1.height);
		} else if( rect0.y > rect1.y ) 
		{
			height= Mathf.Min( rect1.y + rect1.height - rect0.y , Mathf.Min(rect0.height , rect1.height) );
		} else {
			height= Mathf.Min( rect0.y + rect0.height  - rect1.y , Mathf.Min(rect0.height , rect1.height) );
		}
		if( height <= 0 ) {
			return	0;
		}
		return	(int)(width * height);
	}

	/// <summary>
	/// A window in the list gets the full edge search. One not in the list gets a fixed pair from
	/// the margins: LU (96,-168), LD (96,120), RD (-96,120) or RU (-96,-168). Any other corner, and
	/// a missing Instance, return (0,0).
	/// </summary>
	public static Vector2 SearchAllocPos(FilmWindowBase window)
    {
		if( Instance==null) 
        {
			return	new Vector2(0,0);
		}
		for( int i=0 ; i<Instance.list.Count ; i++ )
        {
			if( Instance.list[i]== window ) 
            {
				return Instance._SearchAllocPos(window);
			}
		}

		switch( window._GetAllocPos() ) 
        {
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU:
			return new Vector2( WINDOW_LIMIT_LEFT, - WINDOW_LIMIT_TOP );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD:
			return new Vector2( WINDOW_LIMIT_LEFT, 1440 - WINDOW_LIMIT_BOTTOM );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD:
			return new Vector2( -(1920 - WINDOW_LIMIT_RIGHT), 1440 - WINDOW_LIMIT_BOTTOM );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU:
			return new Vector2( -(1920 - WINDOW_LIMIT_RIGHT), - WINDOW_LIMIT_TOP  );
		default:
			return new Vector2( 0,0 );
		}
	}
	/// <summary>
	/// Sets the window's effect side before searching. With FX_AUTO, the right corners go right,
	/// and LU, LD and FREE go left. Otherwise fxPos decides the side, and FX_NONE switches the
	/// effect off.
	/// </summary>
	public Vector2 _SearchAllocPos(FilmWindowBase window)
    {
		if( window.fxPos == FilmWindowBase.FX_POS.FX_AUTO ) 
        {
			switch( window._GetAllocPos() ) 
            {
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD:
			case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU:
				window.FXSetActive( true );
				window.FXSetRight();
				break;
			default:
				window.FXSetActive( true );
				window.FXSetLeft();
				break;
			}
		} 
        else
        {
			switch( window.fxPos ) 
            {
			case FilmWindowBase.FX_POS.FX_NONE:
				window.FXSetActive( false );
				break;
			case FilmWindowBase.FX_POS.FX_LEFT:
				window.FXSetActive( true );
				window.FXSetLeft();
				break;
			case FilmWindowBase.FX_POS.FX_RIGHT:
				window.FXSetActive( true );
				window.FXSetRight();
				break;
			}
		}

		switch( window._GetAllocPos() ) 
        {
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU:
			return _SearchAllocPosLU( window );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RU:
			return _SearchAllocPosRU( window );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LD:
			return _SearchAllocPosLD( window );
		case FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_RD:
			return _SearchAllocPosRD( window );
		default:
			return new Vector2( 0,0 );
		}
	}
	/// <summary>
	/// Scans four edges in 96-unit steps: the top edge left to right, the left edge downward, the
	/// bottom edge left to right, then the right edge downward. minOverlap carries across all four
	/// passes, so the first least-overlapping spot found wins. A zero returns at once.
	/// </summary>
	public Vector2 _SearchAllocPosLU(FilmWindowBase window)
    {
		float x = 0;
		float y = 0;
		float width = window.width;
		float height = window.height;

		int minOverlap = int.MaxValue;

		float searchYPos = WINDOW_LIMIT_TOP;
		bool searchYOver = false;
		for( float searchXPos= WINDOW_LIMIT_LEFT ; searchXPos <= WINDOW_LIMIT_RIGHT ; searchXPos += SEARCH_BLOCK_WIDTH )
		{
			// The last step is pulled back to end at the right limit and flagged, so the edge's
			// final spot is tested once. Example: a width of 600 steps x through 1152; 1248+600
			// passes 1824, so x becomes 1224.
			if( searchXPos + width > WINDOW_LIMIT_RIGHT )
			{
				searchXPos = WINDOW_LIMIT_RIGHT - width;
				searchYOver = true;
			}
			Rect rect = new Rect( searchXPos, searchYPos, width, height );
			int overlap = 0;

			// Stopping at the window itself means only windows ahead of it in the list, which have
			// lower or earlier-equal priority, push it aside.
			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) 
            {
				if( list[checkNum]==window ) 
                {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						// Unlike the face search, overlaps here are summed over all earlier
						// windows.
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) 
            {
				minOverlap = overlap;
				x = searchXPos;
				y = searchYPos;
				if( minOverlap == 0 ) 
                {
					return new Vector2( x,y );
				}
			}

			if( searchXPos == WINDOW_LIMIT_RIGHT - width || searchYOver) 
            {
				break;		// 検索終了
			}
		}


		float searchXPos2 = WINDOW_LIMIT_LEFT;
		bool searchXOver = false;
		for( float searchYPos2= WINDOW_LIMIT_TOP ; searchYPos2 <= WINDOW_LIMIT_BOTTOM ; searchYPos2 += SEARCH_BLOCK_HEIGHT )
		{
			if( searchYPos2 + height > WINDOW_LIMIT_BOTTOM )
			{
				searchYPos2 = WINDOW_LIMIT_BOTTOM - height;
				searchXOver = true;
			}
			Rect rect = new Rect( searchXPos2, searchYPos2, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ )
			{
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos2;
				y = searchYPos2;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos2 == WINDOW_LIMIT_BOTTOM - height || searchXOver) {
				break;		// 検索終了
			}
		}

		float searchYPos3 =  WINDOW_LIMIT_BOTTOM - height;
		bool searchYOver3 = false;
		for( float searchXPos3= WINDOW_LIMIT_LEFT ; searchXPos3 <= WINDOW_LIMIT_RIGHT ; searchXPos3 += SEARCH_BLOCK_WIDTH ) {
			if( searchXPos3 + width > WINDOW_LIMIT_RIGHT ) {
				searchXPos3 = WINDOW_LIMIT_RIGHT - width;
				searchYOver3 = true;
			}
			Rect rect = new Rect( searchXPos3, searchYPos3, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos3;
				y = searchYPos3;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos3 == WINDOW_LIMIT_RIGHT - width || searchYOver3) {
				break;		// 検索終了
			}
		}
		float searchXPos4 =  WINDOW_LIMIT_RIGHT - width;
		bool searchYOver2 = false;
		for( float searchYPos4 = WINDOW_LIMIT_TOP ; searchYPos4 <= WINDOW_LIMIT_BOTTOM ; searchYPos4 += SEARCH_BLOCK_HEIGHT ) 
		{
			if( searchYPos4 + height > WINDOW_LIMIT_BOTTOM ) 
			{
				searchYPos4 = WINDOW_LIMIT_BOTTOM - height;
				searchYOver2 = true;
			}
			Rect rect = new Rect( searchXPos4, searchYPos4, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) 
			{
				if( list[checkNum]==window ) 
				{
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) 
				{
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) 
			{
				minOverlap = overlap;
				x = searchXPos4;
				y = searchYPos4;
				if( minOverlap == 0 ) 
				{
					return new Vector2( x,y );
				}
			}

			if( searchYPos4 == WINDOW_LIMIT_BOTTOM - height || searchYOver2) 
			{
				break;		// 検索終了
			}
		}
		

		return new Vector2(x,y);
	}
	/// <summary>
	/// Mirrors the LU search: the top edge right to left, the right edge downward, the bottom edge
	/// right to left, then the left edge downward. The clamp at the left limit ends each leftward
	/// pass before x can reach 0.
	/// </summary>
	public Vector2 _SearchAllocPosRU(FilmWindowBase window)
    {
		float x = 0;
		float y = 0;
		float width = window.width;
		float height = window.height;

		int minOverlap = int.MaxValue;

		float searchYPos = WINDOW_LIMIT_TOP;
		bool searchYOver = false;
		for( float searchXPos= WINDOW_LIMIT_RIGHT - width ; searchXPos >= 0 ; searchXPos -= SEARCH_BLOCK_WIDTH  )
		{
			if( searchXPos < WINDOW_LIMIT_LEFT )
			{
				searchXPos = WINDOW_LIMIT_LEFT;
				searchYOver = true;
			}
			Rect rect = new Rect( searchXPos, searchYPos, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ )
			{
				if( list[checkNum]==window )
				{
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos;
				y = searchYPos;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos == WINDOW_LIMIT_LEFT || searchYOver) {
				break;		// 検索終了
			}
		}


		float searchXPos2 = WINDOW_LIMIT_RIGHT - width;
		bool searchXOver = false;
		for( float searchYPos2= WINDOW_LIMIT_TOP ; searchYPos2 <= WINDOW_LIMIT_BOTTOM ; searchYPos2 += SEARCH_BLOCK_HEIGHT )
		{
			if( searchYPos2 + height > WINDOW_LIMIT_BOTTOM )
			{
				searchYPos2 = WINDOW_LIMIT_BOTTOM - height;
				searchXOver = true;
			}
			Rect rect = new Rect( searchXPos2, searchYPos2, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ )
			{
				if( list[checkNum]==window ) {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos2;
				y = searchYPos2;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos2 == WINDOW_LIMIT_BOTTOM - height || searchXOver) {
				break;		// 検索終了
			}
		}

		float searchYPos3 =  WINDOW_LIMIT_BOTTOM - height;
		bool searchYOver3 = false;
		for( float searchXPos3= WINDOW_LIMIT_RIGHT - width ; searchXPos3 >= 0 ; searchXPos3 -= SEARCH_BLOCK_WIDTH ) {
			if( searchXPos3 < WINDOW_LIMIT_LEFT ) {
				searchXPos3 = WINDOW_LIMIT_LEFT;
				searchYOver3 = true;
			}
			Rect rect = new Rect( searchXPos3, searchYPos3, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos3;
				y = searchYPos3;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos3 == WINDOW_LIMIT_LEFT || searchYOver3) {
				break;		// 検索終了
			}
		}
		float searchXPos4 =  WINDOW_LIMIT_LEFT;
		bool searchYOver2 = false;
		for( float searchYPos4 = WINDOW_LIMIT_TOP ; searchYPos4 <= WINDOW_LIMIT_BOTTOM ; searchYPos4 += SEARCH_BLOCK_HEIGHT ) 
		{
			if( searchYPos4 + height > WINDOW_LIMIT_BOTTOM ) 
			{
				searchYPos4 = WINDOW_LIMIT_BOTTOM - height;
				searchYOver2 = true;
			}
			Rect rect = new Rect( searchXPos4, searchYPos4, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos4;
				y = searchYPos4;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos4 == WINDOW_LIMIT_BOTTOM - height || searchYOver2) {
				break;		// 検索終了
			}
		}
		

		return new Vector2(x,y);
	}
	/// <summary>
	/// Starts from the lower-left: the bottom edge left to right, then the left edge upward. The
	/// last two passes cover the top edge left to right and the right edge upward.
	/// </summary>
	public Vector2 _SearchAllocPosLD(FilmWindowBase window) 
    {
		float x = 0;
		float y = 0;
		float width = window.width;
		float height = window.height;
		int minOverlap = int.MaxValue;

		float searchYPos = WINDOW_LIMIT_BOTTOM - height;
		bool searchYOver = false;
		for( float searchXPos= WINDOW_LIMIT_LEFT ; searchXPos <= WINDOW_LIMIT_RIGHT ; searchXPos += SEARCH_BLOCK_WIDTH )
		{
			if( searchXPos + width > WINDOW_LIMIT_RIGHT )
			{
				searchXPos = WINDOW_LIMIT_RIGHT - width;
				searchYOver = true;
			}
			Rect rect = new Rect( searchXPos, searchYPos, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) 
			{
				if( list[checkNum]==window ) {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos;
				y = searchYPos;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos == WINDOW_LIMIT_RIGHT - width || searchYOver) {
				break;		// 検索終了
			}
		}


		float searchXPos2 = WINDOW_LIMIT_LEFT;
		bool searchXOver = false;
		for( float searchYPos2= WINDOW_LIMIT_BOTTOM - height ; searchYPos2 >= 0 ; searchYPos2 -= SEARCH_BLOCK_HEIGHT )
		{
			if( searchYPos2 < WINDOW_LIMIT_TOP ) {
				searchYPos2 = WINDOW_LIMIT_TOP;
				searchXOver = true;
			}
			Rect rect = new Rect( searchXPos2, searchYPos2, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos2;
				y = searchYPos2;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos2 == WINDOW_LIMIT_TOP || searchXOver) {
				break;		// 検索終了
			}
		}

		// In this pass and the next, the names are swapped: searchXPos3 holds the top edge's y,
		// and searchYPos3 steps x. The Rect arguments and the x/y assignments follow that swap.
		float searchXPos3 =  WINDOW_LIMIT_TOP;
		bool searchXOver2 = false;
		for( float searchYPos3= WINDOW_LIMIT_LEFT ; searchYPos3 <= WINDOW_LIMIT_RIGHT ; searchYPos3 += SEARCH_BLOCK_WIDTH ) {
			if( searchYPos3 + width > WINDOW_LIMIT_RIGHT ) {
				searchYPos3 = WINDOW_LIMIT_RIGHT - width;
				searchXOver2 = true;
			}
			Rect rect = new Rect( searchYPos3, searchXPos3, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) 
			{
				if( list[checkNum]==window ) 
				{
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchYPos3;
				y = searchXPos3;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos3 == WINDOW_LIMIT_RIGHT - width || searchXOver2) {
				break;		// 検索終了
			}
		}
		float searchYPos4 =  WINDOW_LIMIT_RIGHT - width;
		bool searchYOver2 = false;
		for( float searchXPos4 = WINDOW_LIMIT_BOTTOM - height ; searchXPos4 >= 0 ; searchXPos4 -= SEARCH_BLOCK_HEIGHT ) {
			if( searchXPos4 < WINDOW_LIMIT_TOP) {
				searchXPos4 = WINDOW_LIMIT_TOP;
				searchYOver2 = true;
			}
			Rect rect = new Rect( searchYPos4, searchXPos4, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchYPos4;
				y = searchXPos4;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos4 == WINDOW_LIMIT_TOP || searchYOver2) {
				break;		// 検索終了
			}
		}


		return new Vector2(x,y);
	}
	/// <summary>
	/// Starts from the lower-right: the bottom edge right to left, then the right edge upward.
	/// After that come the top edge right to left and the left edge upward, using the same swapped
	/// names as the LD search.
	/// </summary>
	public Vector2 _SearchAllocPosRD(FilmWindowBase window)
    {
		float x = 0;
		float y = 0;
		float width = window.width;
		float height = window.height;

		int minOverlap = int.MaxValue;

		float searchYPos = WINDOW_LIMIT_BOTTOM - height;
		bool searchYOver = false;
		for( float searchXPos= WINDOW_LIMIT_RIGHT - width ; searchXPos >= 0 ; searchXPos -= SEARCH_BLOCK_WIDTH )
		{
			if( searchXPos < WINDOW_LIMIT_LEFT )
			{
				searchXPos = WINDOW_LIMIT_LEFT;
				searchYOver = true;
			}
			Rect rect = new Rect( searchXPos, searchYPos, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ )
			{
				if( list[checkNum]==window )
				{
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) 
				{
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos;
				y = searchYPos;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchXPos == WINDOW_LIMIT_LEFT || searchYOver) {
				break;		// 検索終了
			}
		}


		float searchXPos2 = WINDOW_LIMIT_RIGHT - width;
		bool searchXOver = false;
		for( float searchYPos2= WINDOW_LIMIT_BOTTOM - height ; searchYPos2 >= 0 ; searchYPos2 -= SEARCH_BLOCK_HEIGHT )
		{
			if( searchYPos2 < WINDOW_LIMIT_TOP )
			{
				searchYPos2 = WINDOW_LIMIT_TOP;
				searchXOver = true;
			}
			Rect rect = new Rect( searchXPos2, searchYPos2, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}

				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchXPos2;
				y = searchYPos2;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos2 == WINDOW_LIMIT_TOP || searchXOver) {
				break;		// 検索終了
			}
		}

		float searchXPos3 =  WINDOW_LIMIT_TOP;
		bool searchXOver2 = false;
		for( float searchYPos3= WINDOW_LIMIT_RIGHT - width ; searchYPos3 >= 0 ; searchYPos3 -= SEARCH_BLOCK_HEIGHT ) {
			if( searchYPos3 < WINDOW_LIMIT_LEFT) {
				searchYPos3 = WINDOW_LIMIT_LEFT;
				searchXOver2 = true;
			}
			Rect rect = new Rect( searchYPos3, searchXPos3, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) {
				minOverlap = overlap;
				x = searchYPos3;
				y = searchXPos3;
				if( minOverlap == 0 ) {
					return new Vector2( x,y );
				}
			}

			if( searchYPos3 == WINDOW_LIMIT_LEFT || searchXOver2) {
				break;		// 検索終了
			}
		}
		float searchYPos4 =  WINDOW_LIMIT_LEFT;
		bool searchYOver2 = false;
		for( float searchXPos4 = WINDOW_LIMIT_BOTTOM - height ; searchXPos4 >= 0 ; searchXPos4 -= SEARCH_BLOCK_HEIGHT ) {
			if( searchXPos4 < WINDOW_LIMIT_TOP ) {
				searchXPos4 = WINDOW_LIMIT_TOP;
				searchYOver2 = true;
			}
			Rect rect = new Rect( searchYPos4, searchXPos4, width, height );
			int overlap = 0;

			for( int checkNum = 0 ; checkNum <list.Count ; checkNum++ ) {
				if( list[checkNum]==window ) {
					break;
				}
				Rect checkRect = list[checkNum].GetWindowRect();
				if( rect.Overlaps(checkRect) ) {
						overlap += AllocJudgeOverlapRect( rect, checkRect );
				}
			}
			if( overlap < minOverlap ) 
			{
				minOverlap = overlap;
				x = searchYPos4;
				y = searchXPos4;
				if( minOverlap == 0 ) 
				{
					// A zero here breaks out instead of returning, which reaches the same final
					// return with x and y already set.
					break;
				}
			}

			if( searchXPos4 == WINDOW_LIMIT_TOP || searchYOver2) 
			{
				break;		// 検索終了
			}
		}


		return new Vector2(x,y);
	}




	/// <summary>
	/// Only stores the color; nothing in this class draws with it.
	/// </summary>
	public static void SetFrameColor( Color _color ) 
	{
		Instance._SetFrameColor(_color );
	}
	public void _SetFrameColor( Color _color ) {
		filmWindowFrameColor = _color;
	}
	public static Color GetFrameColor() 
	{
		return Instance._GetFrameColor();
	}
	public Color _GetFrameColor() 
	{
		return	filmWindowFrameColor ;
	}

	public static void SetLockonCursorColor( Color _color ) 
	{
		Instance._SetLockonCursorColor( _color );
	}
	public void _SetLockonCursorColor( Color _color ) {
		lockonCursorColor = _color;
	}
	public static Color GetLockonCursorColor() 
	{
		return Instance._GetLockonCursorColor();
	}
	public Color _GetLockonCursorColor() 
	{
		return	lockonCursorColor;
	}

	/// <summary>
	/// Plays one line of a film: the message tag is spoken in the message window, which holds the
	/// calling script until the line is drawn. The returned coroutine lets a coroutine yield on it.
	/// </summary>
	public static Coroutine StartFilmCoroutine( string tag )
	{
		// The started coroutine calls Speak and then waits one frame, so any longer hold must come
		// from Speak.
		return Instance.StartCoroutine( Instance._StartFilmCoroutine( tag ) );
	}
	private System.Collections.IEnumerator _StartFilmCoroutine( string tag )
	{
		MessageWindowManager.Speak( tag );
		yield return null;
	}

	/// <summary>
	/// Readies the message window before the lines of a film: it is switched on and the windows on
	/// screen are given their corners again, and the coroutine ends once they have moved there.
	/// </summary>
	public static Coroutine LoadMessage()
	{
		return Instance.StartCoroutine( Instance._LoadMessage() );
	}
	/// <summary>
	/// The window is switched on before ReAlloc, so the moves start from an active window. If
	/// nothing is moving, the loop body never runs and the coroutine ends without yielding.
	/// </summary>
	private System.Collections.IEnumerator _LoadMessage()
	{
		MessageWindowManager.Instance.GetWindowBase().Active( true );
		_ReAlloc();
		while( _IsAllocMove() )
		{
			yield return null;
		}
	}

	/// <summary>
	/// Keeps the player from acting (menu and camera) until UnlockAction.
	/// </summary>
	public static void LockAction()
	{
		SilverMenu.Menu.OperateDisable();
	}
	public static void UnlockAction()
	{
		SilverMenu.Menu.OperateEnable();
	}

	/// <summary>
	/// Covers the message window in black over time seconds; 0 hides it at once.
	/// </summary>
	public static void FadeOutMessage( float time )
	{
		// The fade runs on this manager and is not awaited, so the call returns before the fade
		// ends.
		FilmWindowBase window = MessageWindowManager.Instance.GetWindowBase();
		window.Active( true );
		Instance.StartCoroutine( window.BlackOut( time, false ) );
	}

	/// <summary>
	/// Uncovers the message window over time seconds; onStart runs as the fade begins and onComplete
	/// once it has ended. Either may be null.
	/// </summary>
	public static void FadeInMessage( System.Action onStart, System.Action onComplete, float time )
	{
		Instance.StartCoroutine( Instance._FadeInMessage( onStart, onComplete, time ) );
	}
	private System.Collections.IEnumerator _FadeInMessage( System.Action onStart, System.Action onComplete, float time )
	{
		FilmWindowBase window = MessageWindowManager.Instance.GetWindowBase();
		window.Active( true );
		if( onStart != null )
		{
			onStart();
		}
		// Yielding the BlackIn iterator makes this coroutine wait for it, so onComplete runs only
		// after the fade.
		yield return window.BlackIn( time, false );
		if( onComplete != null )
		{
			onComplete();
		}
	}

	/// <summary>
	/// Hold the one film opened by OpenCoroutine. A second open overwrites them without closing the
	/// first window.
	/// </summary>
	FilmWindowBase filmWindow;
	Animator filmAnimator;

	/// <summary>
	/// Opens a film window named name at the given priority for the film object at path (a
	/// "#"-prefixed scene path); the film's Animator plays, looping or not. Ends once opened.
	/// </summary>
	public static System.Collections.IEnumerator OpenCoroutine( string path, string name, bool loop, int priority )
	{
		// As a static iterator, nothing here runs until a caller iterates it or starts it as a
		// coroutine. TrimStart drops every leading '#'. If no object or Animator is found,
		// filmAnimator stays null and Pause does nothing.
		FilmWindowBase window = FilmWindowBase.BuildInstance();
		window.gameObject.name = name;
		window.SetPriority( priority );
		GameObject film = GameObject.Find( path.TrimStart( '#' ) );
		Instance.filmAnimator = film != null ? film.GetComponent<Animator>() : null;
		if( Instance.filmAnimator != null )
		{
			Instance.filmAnimator.speed = 1f;
			// A state hash of 0 on layer -1 rewinds the current state to time 0 rather than
			// switching states.
			Instance.filmAnimator.Play( 0, -1, 0f );
		}
		Instance.filmWindow = window;
		yield return window._Open();
	}

	/// <summary>
	/// Closes the film window that OpenCoroutine opened, if any, and ends once it is closed.
	/// </summary>
	public static System.Collections.IEnumerator CloseCoroutine()
	{
		// The fields are cleared before the close finishes, so Pause or a second CloseCoroutine
		// during the close sees no film.
		FilmWindowBase window = Instance.filmWindow;
		Instance.filmWindow = null;
		Instance.filmAnimator = null;
		if( window != null )
		{
			yield return window._Close();
			Destroy( window.gameObject );
		}
	}

	/// <summary>
	/// Stops (true) or resumes (false) the open film where it stands.
	/// </summary>
	public static void Pause( bool pause )
	{
		if( Instance.filmAnimator != null )
		{
			// A speed of 0 freezes the Animator in place, and 1 resumes it at normal rate.
			Instance.filmAnimator.speed = pause ? 0f : 1f;
		}
	}
}
