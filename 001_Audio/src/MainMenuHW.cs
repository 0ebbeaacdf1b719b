using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another game's main menu, with what its debug cheats ask of it: the canvas group that takes
/// input, the currency button and that button's animation.
/// </summary>
public class MainMenuHW : MonoBehaviour
{
    public Button carrotBtn;

    public CanvasGroup GetCanvasGroup()
    {
        return GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Plays the tween on the currency button's icon.
    /// </summary>
    public void CurrencyBtnAnimationPlay(GameObject icon)
    {
        icon.GetComponent<AimUIFX_Tween>().PlayAnimation();
    }
}
