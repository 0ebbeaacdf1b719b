using UnityEngine;
using UnityEngine.UI;

public class BundleScrollItem : MonoBehaviour
{
    private BundlesInfo _bundleInfo;
    public Text carIDText;
    public Image sprite;

    /// <summary>
    /// Set by the bundle screen's list: the car's name, the car, and the lock and button images.
    /// </summary>
    public Text textMesh;
    public CarInfo carInfo;
    public Image lockedImg;
    public Image buttonImg;

    public void Init(BundlesInfo bundleInfo)
    {
        _bundleInfo = bundleInfo;

        // The carID just past Truck2 marks an entry with no car prefab, so icon and name are left
        // unset.
        if (bundleInfo.carID != (CarID.Truck2 + 1))
        {
            // The icon is the car's sprite in the car catalogue; the name is shown as the screen's list shows it.
            sprite.sprite = ManagerCarInfo.Instance.GetCarInfoByCarID(bundleInfo.carID).sprite;
            carIDText.text = bundleInfo.carID.ToString();
        }
    }

    public void Click()
    {
        // Clicks before Init do nothing.
        if (_bundleInfo == null) return;

        UIBundleScreen.instance.ClickItem(_bundleInfo.carID);
    }
}
