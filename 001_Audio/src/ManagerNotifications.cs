/*
 * Ties local notifications to the app's pause state: they are cancelled in Awake and whenever the
 * app resumes, and AimLocalNotification.Init is called when it pauses.
 */
using UnityEngine;

[Il2CppDummyDll.TokenAttribute(Token = "0x200011E")]
public class ManagerNotifications : MonoBehaviour
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x600071C")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7C96E4", Offset = "0x7C96E4", VA = "0x7C96E4")]
	private void Awake()
	{
		AimLocalNotification.CancelAllNotifications();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600071D")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7C96EC", Offset = "0x7C96EC", VA = "0x7C96EC")]
	private void OnApplicationPause(bool pause)
	{
		// Unity passes true when the app goes to the background and false when it comes back.
		if (pause)
		{
			AimLocalNotification.Init();
		}
		else
		{
			AimLocalNotification.CancelAllNotifications();
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600071E")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7C97D4", Offset = "0x7C97D4", VA = "0x7C97D4")]
	private int GetNotificationTimer(ManagerNotifications.Notifications_id id)
	{
		// The as cast gives null when the reward data is of another type, and that case returns 0;
		// otherwise the time left is cast to int.
		TimeReward_DAO timeReward = ManagerRewards.instance.timeRewardInfo.persistentData as TimeReward_DAO;
		return timeReward == null ? 0 : (int)timeReward.timeLeft;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x2000353")]
	private enum Notifications_id : int
	{
		[Il2CppDummyDll.TokenAttribute(Token = "0x4001305")]
		Reward_ready = 0,
	}
}
