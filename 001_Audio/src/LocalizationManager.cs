/*
 * Keeps the active language's key-to-text dictionary and looks keys up in it. Awake starts with
 * the device language from a subclass, and Start then switches to the saved language. Each
 * SetLanguage call notifies listeners so that text can refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class LocalizationManager : Singleton<LocalizationManager>
{
    public delegate void OnLocalizeCallback();

    public enum Language
    {
        ES,
        EN,
        PT,
        DE,
        IT,
        FR,
        NONE
    }

    public static OnLocalizeCallback OnLocalized;

    public TextAsset localizationTxt;
    public LocalizationData localizationData;

    private Dictionary<string, string> currentLanguageDict;
    private Language lastLanguage;

    /// <summary>
    /// Gives the language Awake starts with; each subclass decides how the device setting maps onto
    /// this enum.
    /// </summary>
    public abstract Language GetSystemLanguage();

    public override void Awake()
    {
        base.Awake();
        SetLanguage(GetSystemLanguage());
    }

    /// <summary>
    /// By Start the save is loaded: the language saved in the settings replaces the device's; a
    /// profile with none keeps it.
    /// </summary>
    private void Start()
    {
        Language saved = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.currentLanguage;
        if (saved != Language.NONE)
        {
            SetLanguage(saved);
        }
    }

    public void SetLanguage(Language language)
    {
        lastLanguage = language;
        // The dictionary is replaced before either event fires, so a listener that calls
        // GetLocalizedText already gets the new language.
        currentLanguageDict = localizationData.GetLanguageDictionary(language);

        OnLocalized?.Invoke();
        BrireVio.Events.Subscriptions.LanguageChanged.Raise();
    }

    public string GetLocalizedText(string localizationKey)
    {
        // A null key, no dictionary yet or a missing key all fall through to the fallback, which
        // returns the key itself: "menu_play" shows as "menu_play", and a null key returns null.
        if (localizationKey != null && currentLanguageDict != null &&
            currentLanguageDict.TryGetValue(localizationKey, out var text))
        {
            return text;
        }

        KeyNotFound(localizationKey);
        return localizationKey;
    }

    public LocalizationData.LocalizationElement[] GetLocalizationElementsByKeyPrefix(string prefix)
    {
        return localizationData.GetElementsByKeyPrefix(prefix);
    }

    public virtual void KeyNotFound(string localizationKey)
    {
        Debug.LogWarning("Localization key not found: " + localizationKey);
    }
}
