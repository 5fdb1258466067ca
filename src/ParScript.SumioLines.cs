/*
 * Three coroutine events each speak their own message only once, each tracked by its own bit of
 * flag value 10 (0x10, 0x20, 0x40). Each one calls OperateDisableB, sets its bit, speaks, then
 * calls OperateEnableB, waiting one frame between steps.
 */
using System.Collections;
using UnityEngine;

public partial class ParScript : MonoBehaviour, ISilverChapter
{

    private IEnumerator Event0550()
    {
        // If the bit is already set, the coroutine ends at once without yielding.
        if ((FlagManager.GetValue(10) & 0x10) == 0) {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            // The bit is set before speaking, so a later run skips this event. OR keeps the other
            // bits: 0x10 on a value of 0x20 gives 0x30.
            FlagManager.SetValue(10, FlagManager.GetValue(10) | 0x10);
            MessageWindowManager.Speak("SRF_SM_S03P02S01_0550");
            yield return null;
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator Event0560()
    {
        if ((FlagManager.GetValue(10) & 0x20) == 0) {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(10, FlagManager.GetValue(10) | 0x20);
            MessageWindowManager.Speak("SRF_SM_S03P02S01_0560");
            yield return null;
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator Event0570()
    {
        if ((FlagManager.GetValue(10) & 0x40) == 0) {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(10, FlagManager.GetValue(10) | 0x40);
            MessageWindowManager.Speak("SRF_SM_S03P02S01_0570");
            yield return null;
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }
}
