/// <summary>
/// The names RPAScript's contact routines give to RPAConst's flag and value slots.
/// </summary>
public static class FlagLabel
{
	// Flags
	public const int RF_ASA = RPAConst.LF_PC_NOEV;
	public const int RF_RIN = RPAConst.LF_SUI_NOEV;
	public const int RF_TEL = RPAConst.LF_TEL_NOEV;
	public const int RF_HITORIGOTO = RPAConst.LF_3D_OPEN;

	// Values: the story chapter is the part (week), its scenes are the days and its day is the
	// scene of that day.
	public const int L_STORY_CHAPTER = RPAConst.LV_PART;
	public const int L_STORY_SCENES = RPAConst.LV_DAY;
	public const int L_STORY_DAY = RPAConst.LV_SCENE;
	public const int L_STORY_TIME = RPAConst.LV_STATE;
	public const int L_BGM_CHAPTER = RPAConst.LV_PLAYSEQ;
	public const int L_MINUTELY_EVENT = RPAConst.LV_TELCALL_FLAG;
	public const int L_MINUTELY_EVENT_SRF_CHAT_37 = RPAConst._EV_MAIL_37;
}
