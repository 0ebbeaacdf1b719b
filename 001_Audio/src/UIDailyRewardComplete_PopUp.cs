/*
 * Shows a claimed daily reward. InitPopUP fills the amount and picks the car or currency image,
 * and the popup is shown and hidden by switching its object on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ManagerAudio = Audio.ManagerAudio;

public class UIDailyRewardComplete_PopUp : MonoBehaviour
{
    public Image sp_car;
    public Image sp_currency;
    public Text lb_currency;
    public ManagerAudio.UI_AudioEvent ui_sound;
    private int currencyReward;
    private CarID carIDReward;
    private bool rewardsIsCar;
    /// <summary>
    /// A car reward shows the car, any other the amount won.
    /// </summary>
    public void InitPopUP(int currency, CarID carID)
    {
        currencyReward = currency;
        carIDReward = carID;
        // CarID.none means a currency reward; any other id shows the car image and hides the
        // currency one, while the amount label is still filled.
        rewardsIsCar = carID != CarID.none;
        lb_currency.text = currency.ToString();
        sp_currency.gameObject.SetActive(!rewardsIsCar);
        sp_car.gameObject.SetActive(rewardsIsCar);
    }

    public void ShowPopUP()
    {
        gameObject.SetActive(true);
    }

    public void HidePopUP()
    {
        gameObject.SetActive(false);
    }

    public void RewardsSuccessPopUP_OkButton()
    {
        ui_sound.ReproduceUISoundEffect();
        HidePopUP();
    }
}
