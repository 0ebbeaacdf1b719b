using BrireVio.Menu.UI;
using UnityEngine;
using UnityEngine.UI;

public class GameScreenHandler : ScreenHandler
{
    public UITopbarAP topbar;
    public UIHUD hud;
    public UIPhotoMode photoMode;
    public UIPause pause;
    public UIPreChallenge preChallenge;
    public UIPostChallenge postChallenge;
    public UIActionPhaseChallenge actionPhaseChallenge;
    public UIOfferRemoveAds removeAdsOffer;

    /// <summary>
    /// The pause screen's credits, gems and experience read-outs.
    /// </summary>
    public Text playerCashPause;
    public Text gems_pause;
    public Text xp_pause;
    
    
    private void Start()
    {
    }

    public override void GoToStore()
    {
        //Go to store screen
        #if UNITY_ANDROID
            ActionPhaseLogic.Instance.PauseGame();
            store.Show();
        #endif
    }
}
