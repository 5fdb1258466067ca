using UnityEngine;

//---------------------------------------------------
//	曲管理
//---------------------------------------------------
/// <summary>
/// The one track a floor plays, through BGMManager by its name.
/// </summary>
public static class MusicManager
{
	private static string current;

	/// <summary>
	/// volume runs from 0 to 1, as a share of the full level 127.
	/// </summary>
	public static void Play(SystemManager.Chapter chapter, string name, float volume)
	{
		BGMManager.Create(name);
		BGMManager.Get(name).Open();
		sbyte vol = (sbyte)(Mathf.Clamp01(volume) * 127);
		BGMManager.Get(name).BGM_Play2(vol, vol);
		current = name;
	}

	/// <summary>
	/// fadeTime is in seconds; 0 stops at once.
	/// </summary>
	public static void Stop(float fadeTime)
	{
		if (current == null)
		{
			return;
		}
		if (fadeTime > 0.0f)
		{
			BGMManager.Get(current).FadeOut((int)(fadeTime * 60), 127);
		}
		else
		{
			BGMManager.Get(current).Stop();
		}
	}

	public static void UnloadFromMemory()
	{
		if (current == null)
		{
			return;
		}
		BGMManager.Get(current).Close();
		BGMManager.Close(current);
		current = null;
	}
}
