using UnityEngine.SceneManagement;

/// <summary>
/// Activates the scene in the scene field after that scene has finished loading.
/// </summary>
public class CheckAndActiveScene : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// This is the scene that is waited on and then activated.
	/// </summary>
	public Scenes scene; // 0x18

	// RVA: 0x8A2C70 Offset: 0x8A2C70 VA: 0x8A2C70
	private void Awake()
	{
		ManagerScenes.AdditiveSyncSceneLoaded += this.OnAdditiveSyncSceneLoaded;
	}

	// RVA: 0x8A2C74 Offset: 0x8A2C74 VA: 0x8A2C74
	private System.Collections.IEnumerator Start()
	{
		while (!this.CheckIfSceneIsLoaded())
		{
			yield return null;
		}
		this.OnAdditiveSyncSceneLoaded(this.scene);
	}

	// RVA: 0x8A2D14 Offset: 0x8A2D14 VA: 0x8A2D14
	private void OnAdditiveSyncSceneLoaded(Scenes _scene)
	{
		if (_scene != this.scene || !this.CheckIfSceneIsLoaded())
		{
			return;
		}
		ManagerScenes.AdditiveSyncSceneLoaded -= this.OnAdditiveSyncSceneLoaded;
		SceneManager.SetActiveScene(SceneManager.GetSceneByName(this.scene.ToString()));
	}

	// RVA: 0x8A2F10 Offset: 0x8A2F10 VA: 0x8A2F10
	private bool CheckIfSceneIsLoaded()
	{
		return SceneManager.GetSceneByName(this.scene.ToString()).isLoaded;
	}
}
