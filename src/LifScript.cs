using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Runs by name as a story event; yield break ends the coroutine on its first step, so the
	/// caller continues at once.
	/// </summary>
	public IEnumerator E_5_2_KAIDAN_EXIT()
	{
		yield break;
	}

	public IEnumerator E_5_2_KAIDAN_WALK()
	{
		yield break;
	}

	public IEnumerator E_5_2_ODORIBA_WALK()
	{
		yield break;
	}

	public IEnumerator E_5_2_ROKA_EXIT()
	{
		yield break;
	}

	/// <summary>
	/// Also a no-op; a win event with this name still completes immediately.
	/// </summary>
	public IEnumerator E_7_2_S_WIN()
	{
		yield break;
	}

	public IEnumerator E_7_2_S_CP()
	{
		yield break;
	}

	public IEnumerator E_7_2_S_IN()
	{
		yield break;
	}

	public IEnumerator E_7_2_S_INEND()
	{
		yield break;
	}

	public IEnumerator E_7_2_B_8()
	{
		yield break;
	}

	public IEnumerator E_7_2_B_10()
	{
		yield break;
	}

	public IEnumerator E_DEBUG()
	{
		yield break;
	}
}
