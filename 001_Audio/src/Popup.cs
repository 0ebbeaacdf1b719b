public class Popup: Panel
{
	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);
		// Every popup shown saves the game first.
		ManagerSaveGame.Instance.SaveGame();
		AudioController.RequestAudio("Popup");
	}

	public void CloseButton()
	{
		AudioController.RequestAudio("ButtonClick");
		Hide();
	}
}
