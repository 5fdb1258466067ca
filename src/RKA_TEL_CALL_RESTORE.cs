using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RKA_TEL_CALL_RESTORE : MonoBehaviour
{
    private bool restoreFlag;

    private void Update()
    {
        // restoreFlag makes this check run once, on the first frame the scene is loaded; the
        // component then disables itself.
        if (SolneVik.Window3DGeneric<int>.IsLoaded("RKA_SC_TKOR_D") && !this.restoreFlag)
        {
            this.restoreFlag = true;
            if (FlagManager.GetFlag(5))
            {
                // Event 113 is called again only while flag 5 shows the call was still ringing.
                ScriptManager.EventCall(113);
            }
            base.enabled = false;
        }
    }
}
