/*
 * Runs a photo panel with three sub-views, creation, preview and sending, switched by toggling
 * their GameObjects. Show creates the camera rig from a prefab if none exists and initialises its
 * PhotoModeCamLogic, and Hide destroys it. The click handlers read the framed car and challenge
 * from that rig for analytics. ShareClick captures the screen into persistent data, and a
 * coroutine reads the frame back into a texture for the preview and writes it to that path.
 * SendShareClick passes a caption and that file to the native share sheet. On Android without a
 * network, sharing controls are disabled and a message is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIPhotoMode : Panel
{
	public GameObject photoModePrefab;

	private GameObject photoModeGameObjectInstance;

	public GameObject photoModeCreation;

	public GameObject photoModePreview;

	public GameObject photoModeSending;

	public RawImage screenShotImage;

	public GameObject addsGroup;

	public Text shareText;

	public Slider slider;

	public Button repairButton;

	private string filePath;

	public override void Show(bool doInputTransition = true)
	{
		// Restores the controls that ShareClick and the offline branch turn off, so each show
		// starts in the creation view.
		this.slider.gameObject.SetActive(value: true);
		this.repairButton.interactable = true;
		this.shareText.gameObject.SetActive(value: true);
		this.addsGroup.SetActive(value: true);
		// The rig is reused while it exists; Hide destroys it, so a show after a hide builds a new
		// one.
		if (this.photoModeGameObjectInstance == null)
		{
			this.photoModeGameObjectInstance = UnityEngine.Object.Instantiate<GameObject>(this.photoModePrefab);
		}
		this.photoModeCreation.SetActive(value: true);
		this.photoModePreview.SetActive(value: false);
		this.photoModeSending.SetActive(value: false);
		this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().Init();
		MonoBehaviour.print("PHOTO ponemos que conexion tenemos  al cargar photo Mode" + Application.internetReachability);
		// Reachability is checked only on Android and only once per Show, so a connection that
		// returns later counts only on the next Show.
		if (Application.platform == RuntimePlatform.Android && Application.internetReachability == NetworkReachability.NotReachable)
		{
			shareText.gameObject.SetActive(true);
			shareText.text = "Network connection not detected!\nYou cannot send photos via social network not provided to the developers of the game. If a connection \nis re-established, please restart this panel";
			this.shareText.gameObject.SetActive(true);
			this.screenShotImage.enabled = false;
			this.repairButton.interactable = false;
			this.addsGroup.SetActive(false);
		}

		base.Show(doInputTransition);
	}

	public override void Hide()
	{
		MonoBehaviour.print("OCCURS ONLY ONCE PHOTOMODE");
		if (this.photoModeGameObjectInstance != null)
		{
			UnityEngine.Object.Destroy(this.photoModeGameObjectInstance);
		}
		base.Hide();
	}

	/// <summary>
	/// Returns as the back key does; with nothing to return to, the panel only hides.
	/// </summary>
	public void Back()
	{
		if (BackButton.Instance.actionsStack.Count > 0)
		{
			BackButton.Instance.ExecuteBackButtonAction();
			return;
		}
		this.Hide();
	}

	public void RpeairClick()
	{
		// The rig must frame a car, or these lookups throw.
		ManagerAnalytics.Instance.LogEvent("PHOTO_REPEAT", new Dictionary<string, object>
		{
			{ "BIKE_NAME", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID.ToString() },
			{ "BIKE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID },
			{ "CHALLENGE_NAME", ManagerChallengeData.Instance.GetChallengeByID(this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID)?.challengeNameKey },
			{ "CHALLENGE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID }
		});
		this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().ResetCar();
	}

	public void ShareClick()
	{
		this.slider.gameObject.SetActive(value: false);
		this.repairButton.interactable = false;
		this.shareText.gameObject.SetActive(value: false);
		this.addsGroup.SetActive(value: false);
		// With a bare file name, CaptureScreenshot writes under persistentDataPath on mobile
		// platforms, which is why filePath is built from that folder; the capture finishes later
		// in the frame.
		string sharePath = Application.persistentDataPath + "/Share.jpg";
		ScreenCapture.CaptureScreenshot("Share.jpg");
		this.filePath = sharePath;
		this.photoModePreview.SetActive(value: true);
		this.photoModeCreation.SetActive(value: false);
		this.photoModeSending.SetActive(value: false);
		// The preview image is hidden here and is turned back on only by BackFromModePreview.
		this.screenShotImage.enabled = false;
		base.StartCoroutine(this._ShareClick());
	}

	public void BackFromModePreviewClick()
	{
		ManagerAnalytics.Instance.LogEvent("PHOTO_REPEAT", new Dictionary<string, object>
		{
			{ "BIKE_NAME", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID.ToString() },
			{ "BIKE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID },
			{ "CHALLENGE_NAME", ManagerChallengeData.Instance.GetChallengeByID(this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID)?.challengeNameKey },
			{ "CHALLENGE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID }
		});
		this.BackFromModePreview();
	}

	private void BackFromModePreview()
	{
		this.slider.gameObject.SetActive(value: true);
		this.repairButton.interactable = true;
		this.shareText.gameObject.SetActive(value: true);
		this.addsGroup.SetActive(value: true);
		this.photoModePreview.SetActive(value: false);
		this.photoModeCreation.SetActive(value: true);
		this.photoModeSending.SetActive(value: false);
		this.screenShotImage.enabled = true;
	}

	private IEnumerator _ShareClick()
	{
		int width = Screen.width;
		int height = Screen.height;
		Texture2D texture2D = new Texture2D(width, height, TextureFormat.RGB24, false);
		// ReadPixels has to run after rendering has finished, so the coroutine waits for the end
		// of the frame before reading the screen into the texture.
		yield return new WaitForEndOfFrame();
		texture2D.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		texture2D.Apply();

		byte[] pngBytes = texture2D.EncodeToPNG();

		// The encoded frame goes to filePath, the file that SendShareClick later hands to the
		// share sheet.
		File.WriteAllBytes(filePath, pngBytes);

		// The previous photo is released as this one takes its place on the image.
		UnityEngine.Object.Destroy(screenShotImage.texture);
		screenShotImage.texture = texture2D;
		repairButton.interactable = true;
		slider.gameObject.SetActive(true);
		shareText.gameObject.SetActive(true);
		addsGroup.SetActive(true);
		yield break;
	}

	public void SendShareClick()
	{
		// Camera and light modes are fixed strings, used in both the caption and the analytics
		// event.
		string cameraMode = "happy";
		string lightMode = "dawn";
		try
		{
			string carName = "Katana";
			// If the rig or its framed car is missing, the lookup throws and the caption falls
			// back to a fixed car name.
			try
			{
				carName = this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID.ToString();
			}
			catch (Exception)
			{
				carName = "Katana";
			}
			// With ?. an unknown challenge ID gives null, which string concatenation turns into an
			// empty part of the caption instead of an exception.
			string caption = "I made this photo using the 3DX game...\n🏆 Challenge: " + ManagerChallengeData.Instance.GetChallengeByID(this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID)?.challengeNameKey + "\n📷" + cameraMode + "-" + lightMode + "-" + carName;
			try
			{
				// A result of 0 means the file was missing; a new capture is then started and the
				// panel goes back. The share text is turned on again in either case.
				if (OpenShare(caption, new string[]
				{
					filePath
				}) == 0)
				{
					this.ShareClick();
					this.Back();
				}
				this.shareText.gameObject.SetActive(true);
			}
			catch (Exception)
			{
				// Any exception from the share sheet takes the same capture-and-back path.
				this.ShareClick();
				this.Back();
			}
		}
		catch (Exception ex)
		{
			Debug.LogError($"An error occurred while sending photo...{ex}");
		}
		// This runs after both try blocks, so each attempt is logged whether it worked or not;
		// unlike the caption, these lookups have no fallback when the rig has no framed car.
		ManagerAnalytics.Instance.LogEvent("PHOTO_SHARED", new Dictionary<string, object>
		{
			{ "BIKE_NAME", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID.ToString() },
			{ "BIKE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().FramedCar.carID },
			{ "CHALLENGE_NAME", ManagerChallengeData.Instance.GetChallengeByID(this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID)?.challengeNameKey },
			{ "CHALLENGE_ID", this.photoModeGameObjectInstance.GetComponent<PhotoModeCamLogic>().challengeID },
			{ "CAMERA", cameraMode },
			{ "LIGHT", lightMode }
		});
	}

	/// <summary>
	/// Hands the caption and the files to the share sheet; 0 when a file is missing, so nothing
	/// could be shared.
	/// </summary>
	private static int OpenShare(string text, string[] files)
	{
		// The caption is set before the files are checked; with an empty array Share is still
		// called and 1 is returned.
		NativeShare share = new NativeShare().SetText(text);
		foreach (string file in files)
		{
			if (!File.Exists(file))
			{
				return 0;
			}
			share.AddFile(file);
		}
		share.Share();
		return 1;
	}
}
