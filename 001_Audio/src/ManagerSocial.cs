using System;
using UnityEngine;

/// <summary>
/// Sign-in through the platform's social controller and trophies as the platform's achievements.
/// </summary>
public class ManagerSocial : Singleton<ManagerSocial>
{
	public AbstractSocialController socialController;

	public bool isLogin
	{
		get { return socialController.IsAuthenticated(); }
	}

	public void Login()
	{
		Login(null);
	}

	/// <summary>
	/// Signs in; onLogged runs once the sign-in succeeds, and nothing runs when it fails.
	/// </summary>
	public void Login(Action onLogged)
	{
		Action logged = null;
		Action failed = null;
		logged = delegate
		{
			socialController.OnUserLogged -= logged;
			socialController.OnUserLoggedFailed -= failed;
			if (onLogged != null)
			{
				onLogged();
			}
		};
		failed = delegate
		{
			socialController.OnUserLogged -= logged;
			socialController.OnUserLoggedFailed -= failed;
		};
		socialController.OnUserLogged += logged;
		socialController.OnUserLoggedFailed += failed;
		socialController.Authenticate();
	}

	/// <summary>
	/// Reports the trophy with this id as fully achieved.
	/// </summary>
	public void UnlockTrophy(int trophyID)
	{
		Social.ReportProgress(trophyID.ToString(), 100.0, null);
	}
}
