/*
 * Coroutines that cancel camera movement when the camera move option is 0, then re-enable
 * operation through SilverMenu; they differ only in the enable call and how many frames they wait
 * afterward.
 */
using UnityEngine;
using UnityEngine.Events;
using SolneVik;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{
	private IEnumerator MoveCancelEnable()
	{
		if(Window3DGeneric<int>.CameraGetMoveOption() == 0)
		{
			SilverMenu.Menu.CameraMoveCancel();
		}
		SilverMenu.Menu.OperateEnable(null);
		// Ends without waiting a frame.
		yield break;
	}

	private IEnumerator MoveCancelEnableBWait()
	{
		if(Window3DGeneric<int>.CameraGetMoveOption() == 0)
		{
			SilverMenu.Menu.CameraMoveCancel();
		}
		SilverMenu.Menu.OperateEnableB(null);
		// Finishes two frames after enabling.
		yield return null;
		yield return null;
	}

	private IEnumerator MoveCancelEnableB()
	{
		if(Window3DGeneric<int>.CameraGetMoveOption() == 0)
		{
			SilverMenu.Menu.CameraMoveCancel();
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
}
