using UnityEngine;

/// <summary>
/// Holds the map the chapter stands on. A map is the prefab Resources/Map/NAME.
/// </summary>
public static class MapManager {

	private static GameObject current;

	/// <summary>
	/// Takes down the map shown now and puts up the named one in its place.
	/// </summary>
	public static void TransitMap(string mapName){
		if(current != null){
			Object.Destroy(current);
		}
		current = Object.Instantiate(Resources.Load("Map/" + mapName, typeof(GameObject)) as GameObject);
		current.name = mapName;
	}
}
