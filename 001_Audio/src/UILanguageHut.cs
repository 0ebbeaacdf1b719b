using UnityEngine;
using UnityEngine.UI;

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
        ShowFlag(ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.currentLanguage);
    }
    /// <summary>
    /// Steps to the language after the saved one in languages (back to the first after the last),
    /// applies and saves it.
    /// </summary>
    public void ChangeLanguage()
    {
        PlayerInfo_DAO record = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;
        int index = System.Array.FindIndex(languages, l => l.language == record.currentLanguage);
        LocalizationManager.Language next = languages[(index + 1) % languages.Length].language;
        LocalizationManager.Instance.SetLanguage(next);
        record.currentLanguage = next;
        ShowFlag(next);
    }
    void ShowFlag(LocalizationManager.Language language)
    {
        UILanguage shown = System.Array.Find(languages, l => l.language == language);
        if (shown != null)
            spFlag.sprite = shown.spFlag;
    }
}
