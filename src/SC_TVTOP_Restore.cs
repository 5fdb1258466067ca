/*
 * Once LIF_SC_TVTOP reports loaded, sets the model flags to 2 only when the finish flag is set. It
 * then disables itself so Update stops running.
 */
using SolneVik;
using UnityEngine;

public class SC_TVTOP_Restore : MonoBehaviour
{
	private bool restoreFlag;

	// Update is called once per frame
	private void Update()
	{
		if (Window3DGeneric<int>.IsLoaded("LIF_SC_TVTOP") && !restoreFlag)
		{
			restoreFlag = true;

			if (FlagManager.GetFlag(LifConst.LF_TVTOP_FINISH))
			{
				Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
				Window3DGeneric<int>.MotionSetModelFlag(0, 1, false);
				Window3DGeneric<int>.MotionSetModelFlag(0, 2, true);
			}

			enabled = false;
		}
	}
}
