// Stand-in for the geo-IP plugin (IPLocationUtil: looks up the device's country from its IP).
// The look-up needs the network; on a device without one it fails. The host can set the country a
// device with a network would be told.
using System;

public class IPLocationUtil
{
    /// <summary>The country the look-up answers; null: it fails, as offline.</summary>
    public static string country;

    /// <summary>Asks for the country of the device's IP; answers through one of the two callbacks.</summary>
    public void GetLocation(Action<string> onLocated, Action onFailed)
    {
        if (country != null) onLocated?.Invoke(country);
        else onFailed?.Invoke();
    }
}
