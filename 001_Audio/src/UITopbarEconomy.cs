/*
 * A top bar showing the player's credits. It subscribes to the default player's currency event
 * while enabled and also refreshes the label whenever it is shown.
 */
using UnityEngine.UI;

public class UITopbarEconomy : Topbar
{
    public Text lbCurrency;
    /// <summary>
    /// Kept so OnDisable unsubscribes from the same object it subscribed to.
    /// </summary>
    private PlayerInfo currentPlayerInfo;
    private Panel lastOpenedPanel;

    /// <summary>
    /// Follows the player's credits while enabled.
    /// </summary>
    private void OnEnable()
    {
        currentPlayerInfo = ManagerPlayerData.instance.GetDefaultPlayerInfo();
        currentPlayerInfo.playerPersistentData.TotalCurrencyChanged += OnCurrencyUpdated;
        // Sets the label at once rather than waiting for the first change event.
        OnCurrencyUpdated(currentPlayerInfo.playerPersistentData.totalCurrency);
    }

    private void OnDisable()
    {
        // Relies on OnEnable having set currentPlayerInfo.
        currentPlayerInfo.playerPersistentData.TotalCurrencyChanged -= OnCurrencyUpdated;
    }

    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
        // Needs OnEnable to have run first, since currentPlayerInfo is only set there.
        OnCurrencyUpdated(currentPlayerInfo.playerPersistentData.totalCurrency);
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// This bar has no distance label; only the credits are shown.
    /// </summary>
    public void OnDistanceUpdated(float distance)
    {
    }

    public void OnCurrencyUpdated(int quantity)
    {
        // Shows the raw integer with no grouping or currency formatting.
        lbCurrency.text = quantity.ToString();
    }

    public void GoToStore()
    {
    }

    public void BackFromStore()
    {
    }
}
