using UnityEngine;
using UnityEngine.UI;
using BrireVio.AddIn.CountryDetection;
using BrireVio.Menu.UI;
using BrireVio.Settings;

/// <summary>
/// Language hut showing a flag image for the chosen language.
/// </summary>
public class UILanguageHut : MonoBehaviour
{
    public Image spFlag;
    /// <summary>
    /// Language options, assigned in the inspector.
    /// </summary>
    public UILanguage[] languages;
    
    void Start()
    {
        
    }
    public void ChangeLanguage()
    {
        
    }
}
