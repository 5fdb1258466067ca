//---------------------------------------------------
//	チャプタ関数定義
//---------------------------------------------------
/// <summary>
/// Script function ids that LifScript hands to ScriptManager by name; each is the LifConst id of
/// the routine registered under that number.
/// </summary>
public static class ChapterFunctionDefine
{
	public static class eChapterFunc
	{
		// Room entry that a load resumes at, while the room of E_4_2_AK waits for the player.
		public const int FUNC_EndingRoom	= LifConst.E_4_2_AK_LS;
		// Next scene once the player leaves the room.
		public const int RESULT_POINT		= LifConst.E_4_2;
		// Next scene after the roof talk of E_4_2_E.
		public const int FUNC_EndingText	= LifConst.E_4_3;
	}
}
