using UnityEngine;

/// <summary>
/// The game's localization manager: the table comes from localizationTxt, the language from the
/// save or else the device (English for a language the table lacks).
/// </summary>
public class ManagerLocalization : LocalizationManager
{
    public override void Awake()
    {
        localizationData = new LocalizationData(localizationTxt);
        base.Awake();
    }

    public override Language GetSystemLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Spanish:
                return Language.ES;
            case SystemLanguage.Portuguese:
                return Language.PT;
            case SystemLanguage.German:
                return Language.DE;
            case SystemLanguage.Italian:
                return Language.IT;
            case SystemLanguage.French:
                return Language.FR;
            default:
                return Language.EN;
        }
    }
}
