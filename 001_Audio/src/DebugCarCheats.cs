/*
 * Each time an ad closes, grants 400 currency and shows a popup whose callback plays the carrot
 * button's animation, but only while debug cheats are on and the MainMenuHW main menu is
 * interactable.
 */
using UnityEngine;

public class DebugCarCheats : MonoBehaviour
{
    private void Start()
    {
        // Removing before adding leaves at most one subscription of this handler for this
        // instance.
        ManagerAds.instance.adsService.OnAdClosed -= ClickButton;
        ManagerAds.instance.adsService.OnAdClosed += ClickButton;
    }

    private void ClickButton()
    {
        if (!ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats)) return;

        if (Core.Instance.GetMainMenu() is not MainMenuHW mainMenu) return;

        if (!mainMenu.GetCanvasGroup().interactable) return;

        ManagerPlayerData.instance.GetDefaultPlayerInfo().AddCurrency(400);
        Core.Instance.EnablePopUp("Recompensa Cheat", "+ 400 Carrots", () =>
        {
            mainMenu.CurrencyBtnAnimationPlay(mainMenu.carrotBtn.transform.GetChild(0).gameObject);
        });
    }
}
