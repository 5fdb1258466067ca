using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------
//	特殊キャラ管理
//---------------------------------------------------
/// <summary>
/// Characters placed on a floor by name, each a prefab of the Chapter resources.
/// </summary>
public static class SpecialCharacterManager
{
	private static readonly Dictionary<string, GameObject> characters = new Dictionary<string, GameObject>();
	private static readonly Dictionary<string, string> messageTags = new Dictionary<string, string>();

	public static void Instantiate(string name, int x, int y)
	{
		Destroy(name);
		GameObject prefab = Resources.Load("Chapter/" + name, typeof(GameObject)) as GameObject;
		characters[name] = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Gives the new character one frame to wake before the caller goes on.
	/// </summary>
	public static IEnumerator CreateCoroutine(string name, int x, int y)
	{
		Instantiate(name, x, y);
		yield return null;
	}

	/// <summary>
	/// Places the character if it is not on the floor yet.
	/// </summary>
	public static void Setup(string name)
	{
		if (!characters.ContainsKey(name) || characters[name] == null)
		{
			Instantiate(name, 0, 0);
		}
	}

	public static void SetMessageTag(string name, string tag)
	{
		messageTags[name] = tag;
	}

	public static bool Exists()
	{
		foreach (GameObject character in characters.Values)
		{
			if (character != null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Shows or hides the furniture that stands with the character.
	/// </summary>
	public static void EnableFurniture(string name, bool flag)
	{
		if (!characters.ContainsKey(name) || characters[name] == null)
		{
			return;
		}
		Transform furniture = characters[name].transform.Find("furniture");
		if (furniture != null)
		{
			furniture.gameObject.SetActive(flag);
		}
	}

	/// <summary>
	/// True while a character's voice is still sounding.
	/// </summary>
	public static bool IsCharacterMessageRunning()
	{
		foreach (GameObject character in characters.Values)
		{
			if (character == null)
			{
				continue;
			}
			AudioSource voice = character.GetComponent<AudioSource>();
			if (voice != null && voice.isPlaying)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True while a character's animation has not reached its end.
	/// </summary>
	public static bool IsCharacterAnimationPlaying()
	{
		foreach (GameObject character in characters.Values)
		{
			if (character == null)
			{
				continue;
			}
			Animator animator = character.GetComponent<Animator>();
			if (animator != null && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
			{
				return true;
			}
		}
		return false;
	}

	public static void Destroy(string name)
	{
		if (characters.ContainsKey(name))
		{
			if (characters[name] != null)
			{
				Object.Destroy(characters[name]);
			}
			characters.Remove(name);
		}
		messageTags.Remove(name);
	}
}
