/*
 * Builds the whole table in the constructor. ParseCsv splits the text into rows of cells, the
 * header row is skipped, and each keyed row becomes an element plus one entry in each language's
 * dictionary. Lookups then read a ready dictionary by language index, or filter the elements by
 * key prefix.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The localization table parsed from a CSV text (the "Localization" sheet): a header row, then
/// one row per key with its text in the order of LocalizationManager.Language (ES, EN, PT, DE, IT, FR).
/// </summary>
public class LocalizationData
{
    public class LocalizationElement
    {
        public string key;
        public string[] texts;
    }

    private readonly List<LocalizationElement> elements = new List<LocalizationElement>();
    /// <summary>
    /// One slot per language plus one for NONE. That last dictionary is created but never filled,
    /// since texts holds one fewer entry than there are slots.
    /// </summary>
    private readonly Dictionary<string, string>[] languageDicts = new Dictionary<string, string>[(int)LocalizationManager.Language.NONE + 1];

    public LocalizationData(TextAsset localizationTxt)
    {
        for (int i = 0; i < languageDicts.Length; i++)
        {
            languageDicts[i] = new Dictionary<string, string>();
        }
        List<string[]> rows = ParseCsv(localizationTxt.text);
        for (int r = 1; r < rows.Count; r++)
        {
            string[] row = rows[r];
            // Rows with an empty key, such as blank lines, are skipped.
            if (row[0].Length == 0)
            {
                continue;
            }
            var element = new LocalizationElement { key = row[0], texts = new string[languageDicts.Length - 1] };
            // A short row leaves the later languages null in texts and absent from their
            // dictionaries. A repeated key overwrites the dictionary entries but still adds a
            // second element.
            for (int i = 0; i < element.texts.Length && i + 1 < row.Length; i++)
            {
                element.texts[i] = row[i + 1];
                languageDicts[i][row[0]] = row[i + 1];
            }
            elements.Add(element);
        }
    }

    public Dictionary<string, string> GetLanguageDictionary(LocalizationManager.Language language)
    {
        return languageDicts[(int)language];
    }

    public LocalizationElement[] GetElementsByKeyPrefix(string prefix)
    {
        return elements.FindAll(e => e.key.StartsWith(prefix, System.StringComparison.Ordinal)).ToArray();
    }

    // Comma-separated; a quoted cell may hold commas, line breaks and doubled quotes.
    private static List<string[]> ParseCsv(string text)
    {
        var rows = new List<string[]>();
        var row = new List<string>();
        var cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                // Inside quotes, a doubled quote is one literal quote and a single quote ends the
                // quoting.
                if (c != '"') cell.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
            else if (c == '\n') { row.Add(cell.ToString()); cell.Clear(); rows.Add(row.ToArray()); row.Clear(); }
            else if (c != '\r') cell.Append(c);
        }
        // Keeps a last row that has no final line break; after a trailing newline nothing is
        // pending.
        if (cell.Length > 0 || row.Count > 0)
        {
            row.Add(cell.ToString());
            rows.Add(row.ToArray());
        }
        return rows;
    }
}
