/*
 * Waits until the PAR_GOMI model is loaded, applies a one-time model and motion state chosen by
 * flag value 0, then disables itself.
 */
using SolneVik;
using UnityEngine;

public class PAR_GOMI_RESTORE : MonoBehaviour
{
	private bool restoreFlag;

	private void Update()
	{
		if (Window3D.IsLoaded("PAR_GOMI") && !restoreFlag)
		{
			restoreFlag = true;
			// The thresholds add up: a value of 10 or more runs both blocks.
			if (FlagManager.GetValue(0) >= 9)
			{
				Window3D.MotionSetModelFlag(0, 0, false);
			}
			if (FlagManager.GetValue(0) >= 10)
			{
				Window3D.MotionSetModelFlag(1, 0, true);
				Window3D.MotionPlay(2, 0, 1f);
			}
			base.enabled = false;
		}
	}
}
