using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using BrireVio.Utils;


/// <summary>
/// Pause-screen button bound to one bundle through bundleID.
/// </summary>
public class UIPauseBundleButton : MonoBehaviour {
    
    public BundleID           bundleID;
    public Text titleLabel;
    public Image sprite;
    public void Start() {
        Init();
    }

    void Init()
    {
        BundlesInfo bundle = ManagerBundlesData.Instance.GetBundleInfo(bundleID);
        titleLabel.text = bundleID.ToString();
        sprite.sprite = bundle.sprite;
    }

    /// <summary>
    /// Click handler: the pause opens the bundle screen on this button's bundle.
    /// </summary>
    public void Click()
    {
        ((GameScreenHandler)ScreenHandler.instance).pause.GoToBundle(bundleID);
    }
}
