using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fire gift: fire points collected fill it; at 100 points it is at its top level and its blue
/// flame shows; its gift button shows while the pause may offer the gift.
/// </summary>
public class FireGiftSpawn : Singleton<FireGiftSpawn>
{
	public const int MAX_FIRE_POINTS = 100;

	public bool isPopupEnd;

	public GameObject FireBlue;

	public GameObject showButtonFireGift;

	public Button btPPLucKy;

	public Countdown countDown;

	public bool isMaxLevel()
	{
		return ManagerSaveGame.Instance.firePointCollected >= MAX_FIRE_POINTS;
	}

	public bool CanShowButtonGift()
	{
		return ManagerSaveGame.Instance.showFireGiftInPause;
	}

	public void CheckFireBlue()
	{
		FireBlue.SetActive(isMaxLevel());
	}
}
