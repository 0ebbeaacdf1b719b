using System;
using UnityEngine.UI;

/// <summary>
/// A question with a confirm and a cancel button; the scene holds one, reused for each question.
/// </summary>
public class Dialog : Popup
{
	public Text message;

	private Action[] actions;

	/// <summary>
	/// The scene's dialog with the localized question; actions[0] answers confirm, actions[1] cancel.
	/// </summary>
	public static Dialog GetFromPool(string localizationKey, Action[] actions)
	{
		Dialog dialog = UnityEngine.Object.FindObjectOfType<Dialog>(true);
		dialog.message.text = LocalizationManager.Instance.GetLocalizedText(localizationKey);
		dialog.actions = actions;
		return dialog;
	}

	public void ConfirmButton()
	{
		actions[0]();
	}

	public void CancelButton()
	{
		actions[1]();
	}
}
