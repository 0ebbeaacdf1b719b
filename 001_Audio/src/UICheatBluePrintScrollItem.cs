/*
 * A cheat row showing a car's id and blueprint count, with an action that raises the count through
 * the car's record.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICheatBluePrintScrollItem : MonoBehaviour {
    private CarInfo _carInfo = null;
    public Text carIDText;
    public Image sprite;
    public Text totalBluePrintsText;

    public void UpdateInfo_CarInfo(CarInfo carInfo) {
        _carInfo = carInfo;
        UpdateInfo();
    }

    void UpdateInfo() {
        carIDText.text = _carInfo.carID.ToString();
        // The shown value works out to blueprintCounter: with 10 to unlock and 4 held, 10-(10-4)
        // gives 4.
        totalBluePrintsText.text = (_carInfo.carPrice.GetBluePrintsToUnlock()-(_carInfo.carPrice.GetBluePrintsToUnlock()-_carInfo.blueprintCounter)).ToString();
    }

    public void AddBluePrint(int amount) {
        // The car's record reports the raised count, which the car takes as its blueprint counter.
        _carInfo.carPersistentData.BlueprintCounterChanged?.Invoke(_carInfo.blueprintCounter + amount);
        UpdateInfo();
    }
}
