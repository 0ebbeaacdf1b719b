using UnityEngine.UI;

public class UITopbarEconomy : Topbar
{
    public Text lbCurrency;
    private PlayerInfo currentPlayerInfo;
    private Panel lastOpenedPanel;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public override void Show(bool doInputTransition = true)
    {
    }

    public override void Hide()
    {
    }

    public void OnDistanceUpdated(float distance)
    {
    }

    public void OnCurrencyUpdated(int quantity)
    {
    }

    public void GoToStore()
    {
    }

    public void BackFromStore()
    {
    }
}
