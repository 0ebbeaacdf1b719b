/*
 * Logs in to the leaderboard service and requests top scores for twelve boards, four each for
 * trial, radar and destruction. This runs when the loading screen is hidden, or straight from
 * Awake when no handler is attached to that event yet.
 */
using System;
using UnityEngine;

public class ManagerLeaderboard : Singleton<ManagerLeaderboard>
{
	private void OnEnable()
	{
		// The subscription follows the component's enabled state, so a disabled manager does not
		// react to the loading screen.
		LV_LoadingManager.OnLoadingDisabled += this.OnLoadingDisabled;
	}

	private void OnDisable()
	{
		LV_LoadingManager.OnLoadingDisabled -= this.OnLoadingDisabled;
	}

	private void OnLoadingDisabled()
	{
		// Without an assigned controller nothing happens, and the handler stays subscribed for the
		// next time the screen is hidden.
		if (this.leaderboardController != null)
		{
			this.firstLogin = false;
			// The callback requests all twelve boards and then unsubscribes, so later hides of the
			// loading screen do not repeat it unless OnEnable subscribes again.
			this.leaderboardController.TryLogin(delegate
			{
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_TRIAL_1);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_TRIAL_2);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_TRIAL_3);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_TRIAL_4);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_RADAR_1);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_RADAR_2);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_RADAR_3);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_RADAR_4);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_CRASHABLE_1);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_CRASHABLE_2);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_CRASHABLE_3);
				this.leaderboardController.LoadTopScores(ManagerLeaderboard.LEADERBOARDID_CRASHABLE_4);
				LV_LoadingManager.OnLoadingDisabled -= this.OnLoadingDisabled;
			});
		}
	}

	private new void Awake()
	{
		base.Awake();
		// Unity objects compare equal to null once destroyed, so the method stops here for such an
		// instance.
		if (base.Equals(null))
		{
			return;
		}
		// Awake runs before this component's own OnEnable, so a null event here means no other
		// component has subscribed yet, and the login starts at once.
		if (LV_LoadingManager.OnLoadingDisabled == null)
		{
			this.OnLoadingDisabled();
			return;
		}
	}

	public AbstractLeaderboardController leaderboardController;

	private bool firstLogin;

	/// <summary>
	/// These are copied from GPGSIds when the class is first used; the CRASHABLE fields hold the
	/// destruction board IDs.
	/// </summary>
	public static string LEADERBOARDID_TRIAL_1 = GPGSIds.leaderboard_trial_1;

	public static string LEADERBOARDID_TRIAL_2 = GPGSIds.leaderboard_trial_2;

	public static string LEADERBOARDID_TRIAL_3 = GPGSIds.leaderboard_trial_3;

	public static string LEADERBOARDID_TRIAL_4 = GPGSIds.leaderboard_trial_4;

	public static string LEADERBOARDID_RADAR_1 = GPGSIds.leaderboard_radar_1;

	public static string LEADERBOARDID_RADAR_2 = GPGSIds.leaderboard_radar_2;

	public static string LEADERBOARDID_RADAR_3 = GPGSIds.leaderboard_radar_3;

	public static string LEADERBOARDID_RADAR_4 = GPGSIds.leaderboard_radar_4;

	public static string LEADERBOARDID_CRASHABLE_1 = GPGSIds.leaderboard_destruction_1;

	public static string LEADERBOARDID_CRASHABLE_2 = GPGSIds.leaderboard_destruction_2;

	public static string LEADERBOARDID_CRASHABLE_3 = GPGSIds.leaderboard_destruction_3;

	public static string LEADERBOARDID_CRASHABLE_4 = GPGSIds.leaderboard_destruction_4;
}
