using UnityEngine;

/// <summary>
/// Names of this chapter's value slots, within those FlagManager.Init gives it. BangumiEvent's
/// callers set slots 7, 8 and 9 by number before they start it. The road scroll takes the slots no
/// other scene of the chapter keeps a value in (TIMER the document slot 4, which the shed base
/// clears before use); with none left, the tablet state shares its slot with the scroll step.
/// </summary>
public partial class ParScript : MonoBehaviour, ISilverChapter
{
    static class FLAG
    {
        public const int JIMAKU_LEFT = 7;
        public const int JIMAKU_RIGHT = 8;
        public const int BANGUMI = 9;

        public const int IMAGE_0_ANIM_POS = 1;
        public const int TABLET = 2;
        public const int IMAGE_0_ANIM_VEC = 2;
        public const int IMAGE_1_ANIM_POS = 3;
        public const int TIMER = 4;
        public const int IMAGE_2_ANIM_POS = 6;
    }

    /// <summary>
    /// FlagManager as this chapter's lines name it: its flag names, each on a flag of its own
    /// within the twelve of FlagManager.Init (flag 1 is the one no line sets by number; the shed
    /// room's three take flags 3, 4 and 6, which only the Yuki-home checks and the office talks
    /// use), and SetFlag with the parameter name the lines give it.
    /// </summary>
    class FlagManager : global::FlagManager
    {
        public static class FLAG_ID
        {
            public const int FLAG_ID_OP_ENTRY_OK = 1;
            public const int FLAG_ID_VS_FINGER = 3;
            public const int FLAG_ID_OP_STRING = 4;
            public const int FLAG_ID_VS_MAN = 6;
        }

        public static new void SetFlag(int flagNum, bool value)
        {
            global::FlagManager.SetFlag(flagNum, value);
        }
    }
}
