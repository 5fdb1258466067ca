/*
 * Once DEC_SCN_SYO_ROOM1 reports loaded, applies saved state one time: unless P04S05_TOKIO_HAKKYO
 * is set, it clears model flag 0, 0 to false, and then it disables itself.
 */
using SolneVik;
using UnityEngine;

public class VABI_1F_RESTORE : MonoBehaviour
{
    private bool restoreFlag;

    void Update()
    {
        if (Window3DGeneric<int>.IsLoaded("DEC_SCN_SYO_ROOM1"))
        {
            if (!this.restoreFlag)
            {
                this.restoreFlag = true;
                if (!FlagManager.GetFlag(DecConst.P04S05_TOKIO_HAKKYO))
                {
                    Window3DGeneric<int>.MotionSetModelFlag("DEC_SCN_SYO_ROOM1", 0, 0, false);
                }
                base.enabled = false;
            }
        }
    }
}
