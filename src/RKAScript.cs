using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// Each public coroutine here is a scene entry point that the chapter player runs, and the class is
/// used through ISilverChapter. Keep every method name exactly as it is, because a rename changes
/// which scene entry point the player finds.
/// </summary>
public partial class RKAScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Every coroutine in this class ends with yield break and has no earlier yield. Starting one
    /// therefore finishes on its first MoveNext, in the same frame, and nothing waits on it. Code
    /// that starts several of them in sequence sees each one end at once.
    /// </summary>
    public IEnumerator E_1_1()
    {
        yield break;
    }

    /// <summary>
    /// Coroutines with the same number and a suffix, such as _E and _PC here, are separate entry
    /// points from the plain one. Running one never runs the others.
    /// </summary>
    public IEnumerator E_1_1_E()
    {
        yield break;
    }

    public IEnumerator E_1_1_PC()
    {
        yield break;
    }

    public IEnumerator E_1_2()
    {
        yield break;
    }

    public IEnumerator E_1_3()
    {
        yield break;
    }

    public IEnumerator E_1_4()
    {
        yield break;
    }

    public IEnumerator E_1_5()
    {
        yield break;
    }

    public IEnumerator E_1_6()
    {
        yield break;
    }

    public IEnumerator E_2_1()
    {
        yield break;
    }

    public IEnumerator E_2_1_E()
    {
        yield break;
    }

    public IEnumerator E_2_1_KAME()
    {
        yield break;
    }

    public IEnumerator E_2_1_PC()
    {
        yield break;
    }

    public IEnumerator E_2_2()
    {
        yield break;
    }

    public IEnumerator E_2_3()
    {
        yield break;
    }

    public IEnumerator E_3_1()
    {
        yield break;
    }

    public IEnumerator E_3_1_E()
    {
        yield break;
    }

    public IEnumerator E_3_1_PC()
    {
        yield break;
    }

    public IEnumerator E_3_2()
    {
        yield break;
    }

    public IEnumerator E_3_3()
    {
        yield break;
    }

    public IEnumerator E_4_1()
    {
        yield break;
    }

    public IEnumerator E_4_1_E()
    {
        yield break;
    }

    public IEnumerator E_4_1_PC()
    {
        yield break;
    }

    public IEnumerator E_5_1()
    {
        yield break;
    }

    public IEnumerator E_5_1_E()
    {
        yield break;
    }

    public IEnumerator E_5_1_PC()
    {
        yield break;
    }

    public IEnumerator E_5_2()
    {
        yield break;
    }

    public IEnumerator E_5_3()
    {
        yield break;
    }

    public IEnumerator E_5_3_E()
    {
        yield break;
    }

    public IEnumerator E_5_3_PC()
    {
        yield break;
    }

    public IEnumerator E_6_1()
    {
        yield break;
    }

    public IEnumerator E_6_1_E()
    {
        yield break;
    }

    public IEnumerator E_6_1_PC()
    {
        yield break;
    }

    public IEnumerator E_7_1()
    {
        yield break;
    }

    public IEnumerator E_7_1_E()
    {
        yield break;
    }

    public IEnumerator E_7_1_PC()
    {
        yield break;
    }

    public IEnumerator E_7_2()
    {
        yield break;
    }

    public IEnumerator E_7_3()
    {
        yield break;
    }

    public IEnumerator E_8_1()
    {
        yield break;
    }

    public IEnumerator E_8_1_E()
    {
        yield break;
    }

    public IEnumerator E_8_1_PC()
    {
        yield break;
    }

    public IEnumerator E_8_1_TEL()
    {
        yield break;
    }

    public IEnumerator E_8_2()
    {
        yield break;
    }

    public IEnumerator E_8_3()
    {
        yield break;
    }

    public IEnumerator E_8_4()
    {
        yield break;
    }

    public IEnumerator E_8_4_E()
    {
        yield break;
    }

    public IEnumerator E_8_4_PC()
    {
        yield break;
    }

    public IEnumerator E_8_5()
    {
        yield break;
    }

    public IEnumerator E_8_5_E()
    {
        yield break;
    }

    public IEnumerator E_8_5_KAME()
    {
        yield break;
    }

    public IEnumerator E_8_6()
    {
        yield break;
    }

    public IEnumerator E_8_6_E()
    {
        yield break;
    }

    public IEnumerator E_8_6_PC()
    {
        yield break;
    }

    /// <summary>
    /// The C group sits apart from the numbered events. Like them, each entry returns at once and
    /// changes no state.
    /// </summary>
    public IEnumerator E_C_1()
    {
        yield break;
    }

    public IEnumerator E_C_2()
    {
        yield break;
    }

    public IEnumerator E_C_3()
    {
        yield break;
    }

    public IEnumerator E_C_KAME()
    {
        yield break;
    }

    public IEnumerator E_C_PC()
    {
        yield break;
    }

    public IEnumerator E_C_TEL()
    {
        yield break;
    }

    public IEnumerator E_C_WIN()
    {
        yield break;
    }

#if false // a second copy: RKAScript.Setup.cs holds this routine with its steps
    /// <summary>
    /// Chapter setup currently sets nothing up. Any code run after it must not rely on fields,
    /// objects or saved values it would prepare, because none are touched here.
    /// </summary>
    public IEnumerator E_INIT()
    {
        yield break;
    }
#endif

#if false // a second copy: RKAScript.Setup.cs holds this routine with its steps
    /// <summary>
    /// Loading a saved state restores nothing, since the coroutine yields no values and reads no
    /// data. The LitJson import is not used by any member shown.
    /// </summary>
    public IEnumerator E_LoadInit()
    {
        yield break;
    }
#endif

    /// <summary>
    /// The M and SM numbers sort as text in this file, so 10 comes before 2. Order in the file has
    /// no effect on which coroutine runs.
    /// </summary>
    public IEnumerator E_M_1()
    {
        yield break;
    }

    public IEnumerator E_M_10()
    {
        yield break;
    }

    public IEnumerator E_M_11()
    {
        yield break;
    }

    public IEnumerator E_M_12()
    {
        yield break;
    }

    public IEnumerator E_M_13()
    {
        yield break;
    }

    public IEnumerator E_M_14()
    {
        yield break;
    }

    public IEnumerator E_M_15()
    {
        yield break;
    }

    public IEnumerator E_M_16()
    {
        yield break;
    }

    public IEnumerator E_M_17()
    {
        yield break;
    }

    public IEnumerator E_M_18()
    {
        yield break;
    }

    public IEnumerator E_M_19()
    {
        yield break;
    }

    public IEnumerator E_M_2()
    {
        yield break;
    }

    public IEnumerator E_M_20()
    {
        yield break;
    }

    public IEnumerator E_M_21()
    {
        yield break;
    }

    public IEnumerator E_M_22()
    {
        yield break;
    }

    public IEnumerator E_M_23()
    {
        yield break;
    }

    public IEnumerator E_M_24()
    {
        yield break;
    }

    public IEnumerator E_M_25()
    {
        yield break;
    }

    public IEnumerator E_M_26()
    {
        yield break;
    }

    public IEnumerator E_M_27()
    {
        yield break;
    }

    public IEnumerator E_M_28()
    {
        yield break;
    }

    public IEnumerator E_M_29()
    {
        yield break;
    }

#if false // a second copy: RKAScript.Setup.cs holds this routine with its steps
    public IEnumerator E_M_3()
    {
        yield break;
    }
#endif

    public IEnumerator E_M_30()
    {
        yield break;
    }

    public IEnumerator E_M_31()
    {
        yield break;
    }

    public IEnumerator E_M_32()
    {
        yield break;
    }

    public IEnumerator E_M_33()
    {
        yield break;
    }

    public IEnumerator E_M_34()
    {
        yield break;
    }

    public IEnumerator E_M_35()
    {
        yield break;
    }

    public IEnumerator E_M_36()
    {
        yield break;
    }

    public IEnumerator E_M_37()
    {
        yield break;
    }

    public IEnumerator E_M_38()
    {
        yield break;
    }

    public IEnumerator E_M_39()
    {
        yield break;
    }

    public IEnumerator E_M_4()
    {
        yield break;
    }

    public IEnumerator E_M_40()
    {
        yield break;
    }

    public IEnumerator E_M_41()
    {
        yield break;
    }

    public IEnumerator E_M_5()
    {
        yield break;
    }

    public IEnumerator E_M_6()
    {
        yield break;
    }

    public IEnumerator E_M_7()
    {
        yield break;
    }

    public IEnumerator E_M_8()
    {
        yield break;
    }

    public IEnumerator E_M_9()
    {
        yield break;
    }

    /// <summary>
    /// Both mail views return at once. Any view they would open is never shown, so a caller that
    /// waits for it to close will continue straight away.
    /// </summary>
    public IEnumerator E_MAILVIEW()
    {
        yield break;
    }

    public IEnumerator E_MAILVIEW2()
    {
        yield break;
    }

    public IEnumerator E_SM_1()
    {
        yield break;
    }

    public IEnumerator E_SM_2()
    {
        yield break;
    }

    public IEnumerator E_SM_3()
    {
        yield break;
    }

    public IEnumerator E_SM_4()
    {
        yield break;
    }

    public IEnumerator E_SM_5()
    {
        yield break;
    }

    public IEnumerator E_SM_6()
    {
        yield break;
    }

    public IEnumerator E_SM_7()
    {
        yield break;
    }

    public IEnumerator E_SM_8()
    {
        yield break;
    }

    public IEnumerator E_SM_9()
    {
        yield break;
    }

    /// <summary>
    /// The phone sound coroutine plays nothing. Its completion does not mean any audio has started
    /// or finished.
    /// </summary>
    public IEnumerator E_TEL_SOUND()
    {
        yield break;
    }
}
