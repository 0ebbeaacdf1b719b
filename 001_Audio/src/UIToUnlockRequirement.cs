/*
 * Shows one row of a car's unlock requirements. Init stores the car and requirement type, writes
 * the localized text, shows the blueprint icon only for the blueprints type, then runs both
 * refreshers. Each refresher acts only for its own kind of requirement. It hides the row's parent
 * once the car is unlocked and otherwise picks the checkbox sprite by comparing progress with the
 * price. While the row is enabled, garage updates, car unlocks and new blueprints trigger
 * refreshes, and a language change rewrites the text.
 */
using System;
using BrireVio.Events;
using UnityEngine;
using UnityEngine.UI;

public class UIToUnlockRequirement : MonoBehaviour
{
	public Image spCheckbox;

	public Image spBlueprint;

	public Text lbRequirement;

	public GameObject fbParent;

	public Sprite spCheckboxPass;

	public Sprite spCheckboxUnpass;

	private CarInfo carInfo;

	private RequirementType requirement;

	private void OnEnable()
	{
		Subscriptions.GarageUpdated.Subscribe(new Action(this.UpdateUIByDistance));
		Subscriptions.CarUnlocked.Subscribe(new Action(this.UpdateUIByBlueprints));
		ManagerBlueprint.Instance.OnNewBlueprint += this.OnNewBlueprint;
		Subscriptions.LanguageChanged.Subscribe(new Action(this.OnLocalized));
	}

	private void OnDisable()
	{
		Subscriptions.GarageUpdated.Unsubscribe(new Action(this.UpdateUIByDistance));
		Subscriptions.CarUnlocked.Unsubscribe(new Action(this.UpdateUIByBlueprints));
		ManagerBlueprint.Instance.OnNewBlueprint -= this.OnNewBlueprint;
		Subscriptions.LanguageChanged.Unsubscribe(new Action(this.OnLocalized));
	}

	public void Init(CarInfo carInfo, RequirementType type)
	{
		this.carInfo = carInfo;
		this.requirement = type;
		this.lbRequirement.text = this.requirement.ToLocalizedString3(carInfo);
		if (this.spBlueprint != null)
		{
			this.spBlueprint.enabled = (this.requirement == RequirementType.blueprints);
		}
		this.UpdateUIByDistance();
		this.UpdateUIByBlueprints();
	}

	private void UpdateUIByDistance()
	{
		// Does nothing until Init has set the car, so events that arrive earlier are ignored.
		if (this.carInfo != null && this.spCheckbox != null && this.fbParent != null && this.requirement.IsDistanceBased())
		{
			bool active = !ManagerSaveGame.Instance.IsCarUnlocked(this.carInfo.carID);
			this.fbParent.SetActive(active);
			if (ManagerSaveGame.Instance.IsCarUnlocked(this.carInfo.carID))
			{
				this.spCheckbox.sprite = this.spCheckboxPass;
			}
			else
			{
				// Progress is the metres driven with this car times the gym multiplier; for
				// example, 800 metres times 1.5 gives 1200, which passes a 1000 metre price.
				this.spCheckbox.sprite = (this.carInfo.carPersistentData.metersDrivenWithThisCar * this.carInfo.gymMultiplier >= this.carInfo.carPrice.GetDistanceToUnlock()) ? this.spCheckboxPass : this.spCheckboxUnpass;
			}
		}
	}

	private void UpdateUIByBlueprints()
	{
		if (this.carInfo != null && this.spCheckbox != null && this.fbParent != null && this.requirement.IsBlueprintsBased())
		{
			bool locked = !ManagerSaveGame.Instance.IsCarUnlocked(this.carInfo.carID);
			this.fbParent.SetActive(locked);
			if (ManagerSaveGame.Instance.IsCarUnlocked(this.carInfo.carID))
			{
				this.spCheckbox.sprite = this.spCheckboxPass;
			}
			else if (locked)
			{
				// The blueprints of this car the player owns.
				int ownedBlueprints = ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(this.carInfo.carID);
				int blueprintsToUnlock = this.carInfo.carPrice.GetBluePrintsToUnlock();
				// Only the blueprints and BlueprintsTournament types set the sprite here; any
				// other blueprint-based type keeps its current sprite.
				if (this.requirement != RequirementType.blueprints)
				{
					if (this.requirement == RequirementType.BlueprintsTournament)
					{
						this.spCheckbox.sprite = ((ownedBlueprints >= blueprintsToUnlock) ? this.spCheckboxPass : this.spCheckboxUnpass);
					}
				}
				else
				{
					this.spCheckbox.sprite = ((ownedBlueprints >= blueprintsToUnlock) ? this.spCheckboxPass : this.spCheckboxUnpass);
				}
			}
			// Secret cars keep the row's parent hidden even while they are locked.
			if (this.carInfo.rarity == Rarity.Secret)
			{
				this.fbParent.SetActive(false);
			}
		}
	}

	private void OnNewBlueprint(BlueprintID blueprintID)
	{
		this.UpdateUIByBlueprints();
	}

	private void OnLocalized()
	{
		this.lbRequirement.text = this.requirement.ToLocalizedString3(this.carInfo);
	}
}
