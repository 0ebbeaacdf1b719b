/// <summary>
/// Values kept for achievements: the credits earned in challenges and the car t-shirts unlocked.
/// </summary>
public static class AchievementManager
{
	public static int TotalCredits_Earn
	{
		get { return AIM_ObscuredPrefs.GetInt("TotalCredits_Earn"); }
		set { AIM_ObscuredPrefs.SetInt("TotalCredits_Earn", value); }
	}

	/// <summary>
	/// The t-shirt of the car with this id is unlocked.
	/// </summary>
	public static void UnlockQuestsTShirt(int carID)
	{
		AIM_ObscuredPrefs.SetBool("QuestsTShirt_" + carID, true);
	}
}
