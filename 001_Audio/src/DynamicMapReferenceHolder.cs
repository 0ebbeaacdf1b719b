using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene loader of the garage triggers: loads a map sector next to the scenes already loaded.
/// </summary>
public class DynamicMapReferenceHolder : MonoBehaviour
{
	/// <summary>
	/// sceneIndex is a Scenes value; a scene already loaded is not loaded again.
	/// </summary>
	public void StaticLoadScene(int sceneIndex)
	{
		string sceneName = ((Scenes)sceneIndex).ToString();
		if (!SceneManager.GetSceneByName(sceneName).isLoaded)
		{
			SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
		}
	}
}
