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
        
    }

    void Init()
    {
        
    }

    /// <summary>
    /// Click handler; its body is empty, so pressing does nothing.
    /// </summary>
    public void Click()
    {
        
    }
}
