namespace BrireVio.Utils
{
    public static class UIText
    {
        /// <summary>
        /// The text for a UI label: the key's localized text when localized is set (the key itself
        /// while no localization manager is up), with value put in its {0}.
        /// </summary>
        public static string ToUI(this string key, bool localized, int value)
        {
            string text = localized && LocalizationManager.instance != null ? LocalizationManager.instance.GetLocalizedText(key) : key;
            return string.Format(text, value);
        }
    }
}
