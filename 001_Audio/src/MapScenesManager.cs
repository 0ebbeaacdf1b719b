using System.Collections.Generic;

/// <summary>
/// Keeps the map scenes that are loaded.
/// </summary>
public class MapScenesManager : Singleton<MapScenesManager>
{
	public List<Scenes> mapScenes = new List<Scenes>();

	public void AddScene(Scenes scene)
	{
		mapScenes.Add(scene);
	}

	public void UnloadMapScene(Scenes scene)
	{
		mapScenes.Remove(scene);
	}
}
