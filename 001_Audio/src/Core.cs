using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another game's root object, with what its debug cheats ask of it: the menu on screen and a
/// popup with a title and a body that runs an action when it is closed.
/// </summary>
public class Core : Singleton<Core>
{
    public MonoBehaviour mainMenu;

    public GameObject popUp;
    public Text popUpTitle;
    public Text popUpBody;

    private Action onPopUpClosed;

    public MonoBehaviour GetMainMenu()
    {
        return mainMenu;
    }

    public void EnablePopUp(string title, string body, Action onClose)
    {
        popUpTitle.text = title;
        popUpBody.text = body;
        onPopUpClosed = onClose;
        popUp.SetActive(true);
    }

    /// <summary>
    /// The popup's close button.
    /// </summary>
    public void ClosePopUp()
    {
        popUp.SetActive(false);
        Action onClose = onPopUpClosed;
        onPopUpClosed = null;
        onClose?.Invoke();
    }
}
