/*
 * Waits until PAR_SOUKO_BASE is loaded, clears model flag 0 when flag 11 is set, then disables
 * itself.
 */
using SolneVik;
using UnityEngine;

public class SOUKO_BASE_RESTORE : MonoBehaviour
{
	private bool restoreFlag;

	private void Update()
	{
		if (Window3D.IsLoaded("PAR_SOUKO_BASE") && !restoreFlag)
		{
			restoreFlag = true;
			if (FlagManager.GetFlag(11))
			{
				Window3D.MotionSetModelFlag(0, 0, false);
			}
			base.enabled = false;
		}
	}
}
