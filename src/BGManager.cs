using UnityEngine;

//---------------------------------------------------
//	背景管理
//---------------------------------------------------
/// <summary>
/// The background a floor shows: one prefab of the Chapter resources at a time.
/// </summary>
public static class BGManager
{
	private static GameObject current;

	public static void Instantiate(SystemManager.Chapter chapter, string name)
	{
		Unload();
		current = Object.Instantiate(Resources.Load("Chapter/" + name, typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
	}

	public static void Unload()
	{
		if (current != null)
		{
			Object.Destroy(current);
		}
		current = null;
	}
}
