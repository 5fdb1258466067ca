/*
 * Checks each frame until the RKA_SC_TKOR_D window is loaded, then raises the telephone sound
 * event once if TEL_CALL is set, and disables itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RKA_TEL_CALL_RESTORE : MonoBehaviour
{
    private bool restoreFlag;

    private void Update()
    {
        if (SolneVik.Window3DGeneric<int>.IsLoaded("RKA_SC_TKOR_D") && !this.restoreFlag)
        {
            this.restoreFlag = true;
            if (FlagManager.GetFlag(RKAConst.TEL_CALL))
            {
                ScriptManager.EventCall(RKAConst.E_TEL_SOUND);
            }
            base.enabled = false;
        }
    }
}
