using UnityEngine;

//---------------------------------------------------
//	ステージオブジェクト管理
//---------------------------------------------------
/// <summary>
/// Objects of the stage on show, named by their path; a leading '#' marks a stage path.
/// </summary>
public static class StageObjectManager
{
	public static GameObject GetGameObject(string path)
	{
		return GameObject.Find(path.TrimStart('#'));
	}
}
