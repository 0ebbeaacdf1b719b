/// <summary>
/// The popup that opens a challenge once its scenes are in.
/// </summary>
public class StartChallengePopup : Singleton<StartChallengePopup>
{
	public bool isSetUp;

	public void SetupStartChallengePopup()
	{
		isSetUp = true;
	}
}
