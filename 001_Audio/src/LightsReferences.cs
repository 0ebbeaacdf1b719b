using System;
using UnityEngine;

[Serializable]
public class LightsReferences
{
    public bool AllLightsIsSetUp()
    {
        return this.day != null && this.afternoon != null && this.night != null && this.sunrise != null;
    }

    /// <summary>
    /// True returns sunrise then day, false returns afternoon then night; callers use index 0 only.
    /// </summary>
    public Light[] GetLights(bool isSunrise = false)
    {
        if (isSunrise)
        {
            return new Light[]
            {
                this.sunrise,
                this.day
            };
        }
        return new Light[]
        {
            this.afternoon,
            this.night
        };
    }

    /// <summary>
    /// Throws if any of the four lights is unassigned; AllLightsIsSetUp checks that.
    /// </summary>
    public void ResetLights()
    {
        this.day.intensity = 1f;
        this.afternoon.intensity = 1f;
        this.sunrise.intensity = 1f;
        this.night.intensity = 1f;
    }

    public Light day;

    public Light afternoon;

    public Light night;

    public Light sunrise;

    private Light[] lights;
}
