using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// A scene asked for from another scene, loaded once the scenes being loaded are in.
/// </summary>
public static class CrossSceneRedirectHelper
{
	public static string NewSceneFullPath;

	public static void LoadNewSceneAndContinue()
	{
		string path = NewSceneFullPath;
		NewSceneFullPath = null;
		SceneManager.LoadScene(Path.GetFileNameWithoutExtension(path), LoadSceneMode.Additive);
	}
}
