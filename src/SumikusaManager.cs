using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------
//	スミクサ管理
//---------------------------------------------------
/// <summary>
/// Sumikusa on the floor, one prefab of the Chapter resources per message tag ("#name").
/// </summary>
public static class SumikusaManager
{
	private static readonly Dictionary<string, GameObject> instances = new Dictionary<string, GameObject>();

	/// <summary>
	/// Returns the tag that names this Sumikusa in the messages and in Destroy.
	/// </summary>
	public static string Instantiate(string tag)
	{
		Destroy(tag);
		GameObject prefab = Resources.Load("Chapter/" + tag.TrimStart('#'), typeof(GameObject)) as GameObject;
		instances[tag] = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		return tag;
	}

	public static void Destroy(string tag)
	{
		if (instances.ContainsKey(tag))
		{
			if (instances[tag] != null)
			{
				Object.Destroy(instances[tag]);
			}
			instances.Remove(tag);
		}
	}
}
