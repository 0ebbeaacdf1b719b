/*
 * A Panel whose every show also saves the game and plays the popup sound; its close button plays a
 * click and hides it.
 */
using Audio.ManagerAudio;

public class Popup: Panel
{
	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);
		ManagerSaveGame.Instance.SaveGame();
		BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.Popup);
	}

	public void CloseButton()
	{
		BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.ButtonClick);
		Hide();
	}
}
