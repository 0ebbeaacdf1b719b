/*
 * Stores a DateTime as a round-trip "o" string, so it serializes and parses back with its Kind.
 */
using System;
using System.Globalization;

[Serializable]
public class AIMDateTime 
{
    private DateTime dateTime;

    public string dateTimeString;

    public DateTime GetDateTime()
    {
        // A failed parse leaves DateTime.MinValue.
        DateTime.TryParse(dateTimeString, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dateTime);
        return dateTime;
    }

    public void SetDateTime( DateTime lastDateTime)
    {
        dateTime = lastDateTime;
        dateTimeString = lastDateTime.ToString("o", CultureInfo.InvariantCulture);
    }
}
