using System.Collections;
using UnityEngine;

/// <summary>
/// A chapter's visual scenes together with the 3D stage they play over (Parade's Vsl2200: the
/// curtain VS_CURTAIN over the stage VSL2200). Made from its prefab, it creates them; once its
/// stage has been destroyed, it destroys its visual scenes and itself.
/// </summary>
public class VisualSceneList : MonoBehaviour
{
	[SerializeField]
	string[] visualScenes;
	[SerializeField]
	string stage;

	void Awake()
	{
		foreach (string scene in visualScenes)
		{
			VisualSceneManager.Create(scene);
		}
		SolneVik.Window3DGeneric<int>.Create(stage, () => StartCoroutine(WhileLoaded()));
	}

	IEnumerator WhileLoaded()
	{
		while (SolneVik.Window3DGeneric<int>.IsLoaded(stage))
		{
			yield return null;
		}
		foreach (string scene in visualScenes)
		{
			VisualSceneManager.Destroy(scene);
		}
		Destroy(gameObject);
	}
}
