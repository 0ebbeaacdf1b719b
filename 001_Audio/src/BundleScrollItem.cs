using ECDS.Bundle.Prize;
using UnityEngine;
using UnityEngine.UI;

public class BundleScrollItem : MonoBehaviour
{
    private BundlesInfo _bundleInfo;
    public Text carIDText;
    public Image sprite;

    public void Init(BundlesInfo bundleInfo)
    {
        _bundleInfo = bundleInfo;

        // The carID just past Truck2 marks an entry with no car prefab, so icon and name are left
        // unset.
        if (bundleInfo.carID != (CarID.Truck2 + 1))
        {
            // The prefab path is the numeric car ID, and the prefab must carry a Damageable with
            // its icon.
            sprite.sprite = Resources.Load<GameObject>($"Pefabs/Cars/{(int)bundleInfo.carID}").GetComponent<Damageable>().carIcon;
            carIDText.text = new UIBundleScreen().carName.GetPlayerCarNameByCarID(bundleInfo.carID);
        }
    }

    public void Click()
    {
        // Clicks before Init do nothing.
        if (_bundleInfo == null) return;

        UIBundleScreen.instance.ClickItem(_bundleInfo.carID);
    }
}
