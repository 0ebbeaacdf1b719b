/// <summary>
/// Scene loader of the garage triggers: loads a map sector through ManagerScenes, next to the scenes
/// already loaded.
/// </summary>
public class DynamicMapReferenceHolder
{
	private readonly ManagerScenes managerScenes;

	public DynamicMapReferenceHolder(ManagerScenes managerScenes)
	{
		this.managerScenes = managerScenes;
	}

	/// <summary>
	/// sceneIndex is a Scenes value; a scene already loaded is not loaded again.
	/// </summary>
	public void StaticLoadScene(int sceneIndex)
	{
		this.managerScenes.LoadAdditiveScene((Scenes)sceneIndex);
	}
}
