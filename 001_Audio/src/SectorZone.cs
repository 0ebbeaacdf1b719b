using System;
using System.Collections.Generic;

/// <summary>
/// The sector of a map: the scene loaded over the static scene and the map scenes that go with it.
/// </summary>
[Serializable]
public class SectorZone
{
	public Scenes map;

	public Scenes sceneToLoad;

	public List<Scenes> mapScenes = new List<Scenes>();
}
