/*
 * Announces a blueprint. Show(BlueprintID) loads the blueprint's sprite from Resources by its ID,
 * writes the manager's multiplier for it into the label, then shows the toast. While the toast is
 * shown it listens for the logo finishing its flight and hides itself at that point. The
 * subscription is removed on hide and again on disable.
 */
using System;
using System.Text;
using BrireVio.Events;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintToast : Toast
{
    public Image spCar;

    public Text lbValue;

    private StringBuilder blueprintsValue = new StringBuilder();

    private ManagerBlueprint managerBlueprint;

    public void Show(BlueprintID blueprintID)
    {
        this.spCar.sprite = Resources.Load<Sprite>("Blueprints/" + blueprintID);
        this.managerBlueprint = ManagerBlueprint.Instance;
        // The builder is kept across shows, so it is cleared first; otherwise each new multiplier
        // would be appended to the last one.
        this.blueprintsValue.Clear();
        this.blueprintsValue.Append(this.managerBlueprint.GetBlueprintsMultiplier(blueprintID));
        this.lbValue.text = this.blueprintsValue.ToString();
        base.Show();
    }

    protected override void OnHUDShow()
    {
        Subscriptions.BlueprintLogoFinishedFlyingToClipboard.Subscribe(new Action(this.OnFlyFinished));
    }

    protected override void OnHUDHide()
    {
        Subscriptions.BlueprintLogoFinishedFlyingToClipboard.Unsubscribe(new Action(this.OnFlyFinished));
    }

    /// <summary>
    /// The toast hides once the blueprint logo has landed.
    /// </summary>
    private void OnFlyFinished()
    {
        Hide();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Subscriptions.BlueprintLogoFinishedFlyingToClipboard.Unsubscribe(new Action(this.OnFlyFinished));
    }
}
