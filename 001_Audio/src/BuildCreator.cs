using System;

/// <summary>
/// The editor build pipeline that runs the BuildCreatorProperties pre-build tasks.
/// </summary>
public static class BuildCreator
{
	public static class BuildHandler
	{
		/// <summary>
		/// Raised with the build's properties as each scene is processed.
		/// </summary>
		public static Action<BuildCreatorProperties> onProcessScene;
	}
}
