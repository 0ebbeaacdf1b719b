/*
 * Shows a locked-car card. UpdateUI shows either the requirement rows or the video promo for a
 * locked car, depending on whether a rewarded video is ready. It sizes and centres the car icon
 * and gives it the car's locked material. It then fills the rows, swapping distance for the
 * altitude variant when the car has an alternative distance and its unlock distance is within the
 * sky height. ViewCarInGarage asks in a dialog before switching to the car.
 */
using System;
using BrireVio.Events;
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockHut : MonoBehaviour
{
    public Image spCar;

    public UIToUnlockRequirement[] requirements;

    public Image spPromo;

    public CarID carID;

    public void UpdateUI()
    {
        CarInfo carInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(this.carID);
        // Once the car is unlocked, both the rows and the promo are hidden.
        bool showRequirements = !this.IsCarVideoPromoAvailable() && !ManagerSaveGame.Instance.IsCarUnlocked(this.carID);
        for (int i = 0; i < this.requirements.Length; i++)
        {
            this.requirements[i].gameObject.SetActive(showRequirements);
        }
        bool showPromo = this.IsCarVideoPromoAvailable() && !ManagerSaveGame.Instance.IsCarUnlocked(this.carID);
        Image carImage = this.spCar.GetComponent<Image>();
        RectTransform rectTransform = carImage.rectTransform;
        rectTransform.sizeDelta = new Vector2(carInfo.iconVideoOffset, 0f);
        rectTransform.localPosition = Vector3.zero;
        carImage.material = carInfo.locked;
        this.spPromo.enabled = showPromo;
        // The main distance row comes after the additional ones. Example: with two additional
        // requirements it is index 2, after rows 0 and 1; from three on it stays at index 3.
        int mainRowIndex = Mathf.Min(3, carInfo.additionalReqs.Length);
        if (carInfo.distanceAlt > 0 && carInfo.carPrice.GetDistanceToUnlock() <= commons.skyHeight)
        {
            this.requirements[mainRowIndex].Init(carInfo, RequirementType.DistanceToAlt);
        }
        else
        {
            this.requirements[mainRowIndex].Init(carInfo, RequirementType.distance);
        }
        for (int j = 0; j < carInfo.additionalReqs.Length; j++)
        {
            if (carInfo.additionalReqs[j] == RequirementType.distance && carInfo.distanceAlt > 0 && carInfo.carPrice.GetDistanceToUnlock() <= commons.skyHeight)
            {
                this.requirements[j].Init(carInfo, RequirementType.DistanceToAlt);
            }
            else
            {
                this.requirements[j].Init(carInfo, carInfo.additionalReqs[j]);
            }
        }
    }

    /// <summary>
    /// A car's video promo shows while a rewarded video is ready.
    /// </summary>
    private bool IsCarVideoPromoAvailable()
    {
        return ManagerAds.Instance.adsService.IsVideoRewardAvailable(Network_Placement.internal_r_common);
    }

    public void ViewCarInGarage()
    {
        // The first action switches to and shows this car; the second only leaves the dialog.
        Dialog fromPool = Dialog.GetFromPool("To_view_this_bike_you_must_go_to_the_garage", new Action[]
        {
            delegate
            {
                Actions.ChangeAndShowBike(this.carID);
            },
            delegate
			{
                Actions.BackFromDialog();
            }
        });
        fromPool.Show();
    }
}
