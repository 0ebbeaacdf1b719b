/*
 * Remembers one car for the bundle screen, reports it on click, and pops the button larger when
 * selected.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BundleCarButton : MonoBehaviour
{
    public Image sprite;
    private CarID _currentCarID;

    private bool ignoreValueChange;

    public void UpdateInfo(CarID _carID)
    {
        _currentCarID = _carID;
    }

    public void ClickButton()
    {
        UIBundleScreen.instance.ClickItem(_currentCarID);
    }

    public void Selected()
    {
        // Completing old tweens before resetting the scale keeps repeated selections from
        // stacking.
        transform.DOKill(true);
        transform.localScale = Vector3.one;
        transform.DOScale(1.1f, 0.3f).SetEase(Ease.OutBack);
    }
}
