using System.Collections.Generic;
using UnityEngine.Networking;

/// <summary>
/// The file downloads in progress; all of them can be cancelled at once.
/// </summary>
public static class FileDownloader
{
	public static readonly List<UnityWebRequest> downloads = new List<UnityWebRequest>();

	public static void CancelAllDownloads()
	{
		foreach (UnityWebRequest download in downloads)
		{
			download.Dispose();
		}
		downloads.Clear();
	}
}
