using UnityEngine.SceneManagement;

//---------------------------------------------------
//	演出管理
//---------------------------------------------------
public static class DirectionManager
{
	/// <summary>
	/// Changes to the named scene at once, with no fade of its own.
	/// </summary>
	public static void ChangeSceneQuick(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
