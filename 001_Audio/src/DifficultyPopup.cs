using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The difficulty popup: while it is shown, the back key presses its back button.
/// </summary>
public class DifficultyPopup : Singleton<DifficultyPopup>
{
	public Button backButton;

	public bool isShowed;

	public bool IsShow()
	{
		return isShowed;
	}
}
