/*
 * Waits each frame until DEC_SCN_AK_ROOM reports loaded, then, one time only, fires
 * P04S04_TELCALL_EVENT if the TEL_CALL flag is set, or otherwise makes a block unselectable, and
 * then disables itself.
 */
using SolneVik;
using UnityEngine;

public class AK_ROOM_TEL_CALL_RESTORE : MonoBehaviour
{
    private bool restoreFlag;

    void Update()
    {
        // Before the scene loads nothing happens, and the check repeats on the next frame.
        if (Window3DGeneric<int>.IsLoaded("DEC_SCN_AK_ROOM"))
        {
            if (!this.restoreFlag)
            {
                this.restoreFlag = true;
                if (FlagManager.GetFlag(DecConst.TEL_CALL))
                {
                    ScriptManager.EventCall(DecConst.P04S04_TELCALL_EVENT);
                }
                else
                {
                    Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_AK_ROOM", 2, 0);
                }
                base.enabled = false;
            }
        }
    }
}
