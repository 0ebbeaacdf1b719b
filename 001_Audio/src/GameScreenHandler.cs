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
    
    
    private void Start()
    {
    }

    public override void GoToStore()
    {
        //Go to store screen
        #if UNITY_ANDROID
            ScreensConfiguration.GetInstance().SetTimeScaleSource(TimeScaleSource.Store);
            ScreenChanger.GetInstance().GoTo(ScreenID.Store);
        #endif
    }
}
