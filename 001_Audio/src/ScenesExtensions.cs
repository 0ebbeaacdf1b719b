/// <summary>
/// Load levels of the scenes. The names carry them (LA_01_, LA_02_ sectors, LA_03_, LA_05_); level 2
/// scenes are the sync scenes. A scene without a level is a first scene: loaded whenever asked and
/// not counted in the loaded level.
/// </summary>
public static class ScenesExtensions
{
	public static int GetBaseScene(this Scenes scene)
	{
		string name = scene.ToString();
		int level;
		if (name.StartsWith("LA_") && name.Length > 5 && int.TryParse(name.Substring(3, 2), out level))
		{
			return level;
		}
		return 0;
	}

	public static bool IsFirstScene(this Scenes scene)
	{
		return scene.GetBaseScene() == 0;
	}
}
