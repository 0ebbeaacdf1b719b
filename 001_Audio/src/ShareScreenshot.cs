/*
 * Renders the main camera into an offscreen texture and saves the pixels as a PNG in persistent
 * storage. Once the file can be opened exclusively, it shares that file through NativeShare with a
 * caption.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ShareScreenshot : MonoBehaviour
{
	private void Start()
	{
	}

	public void TakeScreenshotAndShareIt()
	{
		int width = Screen.width;
		int height = Screen.height;
		RenderTexture renderTexture = new RenderTexture(width, height, 24);
		Camera.main.targetTexture = renderTexture;
		Texture2D screenshot = new Texture2D(width, height, TextureFormat.RGB24, mipChain: false);
		Camera.main.Render();
		// ReadPixels copies from the active render texture, so this must be set before reading;
		// both targets are reset afterwards so the camera draws to the screen again.
		RenderTexture.active = renderTexture;
		screenshot.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Object.Destroy(renderTexture);
		byte[] bytes = screenshot.EncodeToPNG();
		string imagePath = GetImagePath();
		File.WriteAllBytes(imagePath, bytes);
		StartCoroutine("WaitToFileAndShare");
	}

	private IEnumerator WaitToFileAndShare()
	{
		string imagePath = GetImagePath();
		while (IsFileUnavailable(imagePath))
		{
			yield return null;
		}
		new NativeShare().AddFile(imagePath).SetText("Come explore the farthest corners of this immersive game, and rev up anywhere from any direction! Are you up for the challenge?\n" + GameManager.Instance.ObjectiveString).SetTitle("Stickman Racing Highway Driving " + GameManager.Instance.ObjectiveString)
			.Share();
	}

	private string GetImagePath()
	{
		return Application.persistentDataPath + "/Shared_Image.png";
	}

	/// <summary>
	/// An exclusive open succeeds only when no other handle holds the file; FileNotFoundException
	/// is an IOException, so a missing file also counts as unavailable.
	/// </summary>
	protected virtual bool IsFileUnavailable(string path)
	{
		try
		{
			using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
			{
			}
			return false;
		}
		catch (IOException)
		{
			return true;
		}
	}
}
