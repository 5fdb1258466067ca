/*
 * Once DEC_SCN_SYO_ROOM2 reports loaded, reapplies saved state one time. A set P04S05_SHOPOPEN
 * flag plays motion 0 and sets motion flag 1. An unset P04S05_TOKIO_GORYU flag makes a block
 * unselectable and changes a menu viewpoint symbol.
 */
using SolneVik;
using UnityEngine;

public class VABI_2F_RESTORE : MonoBehaviour
{
    private bool restoreFlag;

    void Update()
    {
        if (Window3DGeneric<int>.IsLoaded("DEC_SCN_SYO_ROOM2"))
        {
            if (!this.restoreFlag)
            {
                this.restoreFlag = true;
                if (FlagManager.GetFlag(DecConst.P04S05_SHOPOPEN))
                {
                    Window3DGeneric<int>.MotionPlay("DEC_SCN_SYO_ROOM2", 0, 0, 1f);
                    Window3DGeneric<int>.MotionSetFlag("DEC_SCN_SYO_ROOM2", 1, true);
                }
                // This check does not depend on the shop check above, so both, either or neither
                // may apply.
                if (!FlagManager.GetFlag(DecConst.P04S05_TOKIO_GORYU))
                {
                    Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_SYO_ROOM2", 0, 0);
                    SilverMenu.Menu.SetViewPointSymbolDisp(12, 1);
                }
                // Disabling the component stops all later Update calls for this room.
                base.enabled = false;
            }
        }
    }
}
