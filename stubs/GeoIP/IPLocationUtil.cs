// Stand-in for the geo-IP plugin (IPLocationUtil: looks up the device's country from its IP).
// The look-up needs the network; on a device without one it fails.
using System;

public class IPLocationUtil
{
    /// <summary>Asks for the country of the device's IP; answers through one of the two callbacks.</summary>
    public void GetLocation(Action<string> onLocated, Action onFailed)
    {
        onFailed?.Invoke();
    }
}
