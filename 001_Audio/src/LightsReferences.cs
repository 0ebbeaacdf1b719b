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

    /// <summary>
    /// Keeps the four lights in day, afternoon, night, sunrise order for the power switches.
    /// </summary>
    public void SetLightReferences()
    {
        this.lights = new Light[]
        {
            this.day,
            this.afternoon,
            this.night,
            this.sunrise
        };
    }

    /// <summary>
    /// Gives the kept lights their full intensity back.
    /// </summary>
    public void SetLightPower()
    {
        for (int i = 0; i < this.lights.Length; i++)
        {
            this.lights[i].intensity = 1f;
        }
    }

    /// <summary>
    /// Dims the kept lights to nothing.
    /// </summary>
    public void UnSetLightPower()
    {
        for (int i = 0; i < this.lights.Length; i++)
        {
            this.lights[i].intensity = 0f;
        }
    }

    /// <summary>
    /// Ambient values per phase; the switcher reads the first entry.
    /// </summary>
    [Serializable]
    public class DirectionalLd
    {
        public Color ambientColor;

        public float ambienceIntensity;
    }

    public DirectionalLd[] directionalLds;

    public Light day;

    public Light afternoon;

    public Light night;

    public Light sunrise;

    private Light[] lights;
}
