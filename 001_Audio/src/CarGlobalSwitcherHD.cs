/*
 * Drives a car-specific global ambient shader value and turns a set of car lights on or off as a
 * day/night blend value crosses fixed thresholds, in the editor as well as in play. Awake
 * registers the first instance as the static instance. Start caches the light references and the
 * shader property ID, disables the real-time car light and limits its culling mask to the car
 * layer. Each Update compares lerpDayNight with the last value it acted on and works only on a
 * change, so each threshold switch fires once per crossing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CarGlobalSwitcherHD : MonoBehaviour
{
    private void Awake()
    {
        // Only the first instance to wake becomes the shared instance; later ones still run but
        // are not reachable through it.
        if (CarGlobalSwitcherHD.instance == null)
        {
            CarGlobalSwitcherHD.instance = this;
        }
    }

    private void Start()
    {
        this.forceUpdateLights = false;
        // The lights must be stored before ResetLights and the later power switches, which loop
        // over the stored array.
        this.SetUpDirectionalLights();
        // Must run before SetDirectionalLightValues, which writes the ambient colour through the
        // cached ID.
        this.SetUpShadersIDs();
        this.realTimeCarLight.cullingMask = this.carLightLayer;
        this.SetDirectionalLightValues();
    }

    private void Update()
    {
        // Both branches call UpdatePlayMode, so edit mode and play mode behave the same.
        if (!Application.isPlaying)
        {
            this.UpdatePlayMode();
            return;
        }
        this.UpdatePlayMode();
    }

    private void UpdatePlayMode()
    {
        if (this._updateRealTime)
        {
            Shader.SetGlobalFloat(this._AmbientColorCarID, this.lerpDayNight);
            if (this.lerpDayNight != this.last_lerpDayNight)
            {
                this.SetDirectionalLightValues();
                // Moving from 1 or above to 1 or below restores full intensity; e.g. 1.2 to 0.8
                // turns the lights up and limits the real-time light to the car layer again.
                if (this.last_lerpDayNight >= 1f && this.lerpDayNight <= 1f)
                {
                    this.carLightsSettings.SetLightPower();
                    this.realTimeCarLight.cullingMask = this.carLightLayer;
                }
                // Moving upward past 1.5 (e.g. 1.4 to 1.6) sets every stored light to zero and
                // lets the real-time light reach every layer, since a mask of -1 has all bits set.
                if (this.last_lerpDayNight <= 1.5f && this.lerpDayNight > 1.5f)
                {
                    this.carLightsSettings.UnSetLightPower();
                    this.realTimeCarLight.cullingMask = -1;
                }
                // Stored only on change, so the thresholds compare against the last differing
                // value.
                this.last_lerpDayNight = this.lerpDayNight;
            }
            this.last_updateRealTime = this._updateRealTime;
            return;
        }
        // When real-time updating is switched off, the lights are reset to full intensity once, on
        // the frame the flag flips.
        if (this._updateRealTime != this.last_updateRealTime)
        {
            this.carLightsSettings.ResetLights();
            this.last_updateRealTime = this._updateRealTime;
        }
    }

    public void ForceDay()
    {
        // Saves the current private mode so RestoreDayNightCicle can bring it back; calling
        // ForceDay twice saves true over the earlier value.
        this.manualMode = this._manualMode;
        this._manualMode = true;
    }

    public void RestoreDayNightCicle()
    {
        this._manualMode = this.manualMode;
    }

    private void SetUpShadersIDs()
    {
        this._AmbientColorCarID = Shader.PropertyToID("_AmbientColorCar");
    }

    private void SetUpDirectionalLights()
    {
        this.carLightsSettings.SetLightReferences();
        this.realTimeCarLight.enabled = false;
        this.carLightsSettings.ResetLights();
    }

    private void SetDirectionalLightValues()
    {
        // Writes the afternoon colour whatever the blend value is.
        Shader.SetGlobalColor(this._AmbientColorCarID, this.colorAfternoonAmbient);
    }

    public static CarGlobalSwitcherHD instance;

    [Header("FORCE MODE")]
    public bool manualMode;

    private bool _manualMode;

    public Color manualColorAmbient;

    [HideInInspector]
    public bool _updateInEditor;

    [HideInInspector]
    public bool _updateRealTime;

    [HideInInspector]
    public float lerpDayNight;

    [Header("LOCAL LIGHTS")]
    public bool day;

    public bool afternoon;

    public bool night;

    public bool sunrise;

    private bool isSunrise;

    [Header("Lights Layer")]
    public LayerMask carLightLayer;

    public Light realTimeCarLight;

    public LightsReferences carLightsSettings;

    [Header("GLOBAL SHADER PARAMS")]
    public Color colorDayAmbient;

    public Color colorAfternoonAmbient;

    public Color colorNightAmbient;

    public Color colorSunriseAmbient;

    private float lastFrame_lerpDayNight;

    private float last_lerpDayNight;

    private bool last_updateRealTime;

    private bool forceUpdateLights;

    private int _AmbientColorCarID;
}
