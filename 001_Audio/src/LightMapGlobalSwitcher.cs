using System;
using UnityEngine;

[ExecuteInEditMode]
public partial class LightMapGlobalSwitcher : MonoBehaviour
{
    /// <summary>
    /// The first instance becomes the shared instance; SetUpRenderers reads its shader ID through
    /// it.
    /// </summary>
    private void Awake()
    {
        if (LightMapGlobalSwitcher.instance == null)
        {
            LightMapGlobalSwitcher.instance = this;
        }
        // In play mode the real-time settings objects are destroyed on wake, before Start runs.
        if (Application.isPlaying)
        {
            UnityEngine.Object.DestroyImmediate(this.realTimeLightSettings);
            UnityEngine.Object.DestroyImmediate(this.carRealTimeSettings);
        }
    }

    private void Start()
    {
        if (Application.isPlaying)
        {
            if (this.sceneIsAdditive)
            {
                this.Start_Additive();
                return;
            }
            this.SetUpShadersIDs();
            // A fresh manager is made and the shared static state reset so each scene starts the
            // cycle at Day.
            if (this._updateInEditor || this._updateRealTime)
            {
                this.dayNightManager = new DayNightManager();
                DayNightManager.ResetState();
                if (this._updateRealTime)
                {
                    this.SetRealTimeLighting();
                }
            }
        }
        else
        {
            // In the editor renderers and IDs are set up before SetGlobalValues, which needs the
            // IDs.
            this.SetUpRenderers();
            this.SetUpShadersIDs();
        }
        this.SetGlobalValues();
        this.SetUpRenderers();
    }

    private void SetUpShadersIDs()
    {
        this._NightLM_ID = Shader.PropertyToID("_NightLM");
        this._lerpDayNightID = Shader.PropertyToID("_lerpDayNight");
        this._LightDirectionID = Shader.PropertyToID("_LightDirection");
        this._LightColorID = Shader.PropertyToID("_LightColor");
        this._LightDirection_nightID = Shader.PropertyToID("_LightDirection_night");
        this._LightColor_nightID = Shader.PropertyToID("_LightColor_night");
        this._LightDirectionID_car = Shader.PropertyToID("_LightDirection_car");
        this._LightColorID_car = Shader.PropertyToID("_LightColor_car");
        this._LightDirection_nightID_car = Shader.PropertyToID("_LightDirection_night_car");
        this._LightColor_nightID_car = Shader.PropertyToID("_LightColor_night_car");
    }

    private void SetRealTimeLighting()
    {
        this.dayLight = this.realTimeLightSettings.dayLight;
        this.nightLight = this.realTimeLightSettings.nightLight;
        this.dayLight_car = this.carRealTimeSettings.dayLight;
        this.nightLight_car = this.carRealTimeSettings.nightLight;
    }

    /// <summary>
    /// Appends night lightmaps up to MAX_LIGHT_MAPS and returns the last valid index; with 3
    /// existing, 4 new and a cap of 5, the array becomes 5 long, 2 new maps are taken and 4 is
    /// returned.
    /// </summary>
    public int AddLightMaps(Texture2D[] newNightTextures)
    {
        int i = 0;
        int num = (int)ShaderValues.MAX_LIGHT_MAPS;
        // On the first call all textures are copied with no cap and renderers are not refreshed.
        if (this.nightLightmapColor == null)
        {
            this.lightMapStartIndex = 0;
            this.nightLightmapColor = new Texture2D[newNightTextures.Length];
            while (i < newNightTextures.Length)
            {
                this.nightLightmapColor[i] = newNightTextures[i];
                i++;
            }
        }
        else
        {
            num = Mathf.Min(this.nightLightmapColor.Length + newNightTextures.Length, (int)ShaderValues.MAX_LIGHT_MAPS);
            // New maps start right after the existing ones; SetUpRenderers uses this as its
            // offset.
            this.lightMapStartIndex = this.nightLightmapColor.Length;
            Texture2D[] array = new Texture2D[num];
            for (int j = 0; j < this.lightMapStartIndex; j++)
            {
                array[j] = this.nightLightmapColor[j];
            }
            int num2 = num - this.lightMapStartIndex;
            for (int k = 0; k < num2; k++)
            {
                array[this.lightMapStartIndex + k] = newNightTextures[k];
            }
            this.nightLightmapColor = array;
            this.SetUpRenderers();
        }
        return num - 1;
    }

    /// <summary>
    /// Shrinks the array by the given count, keeping the first entries; the start argument only
    /// gates whether anything happens.
    /// </summary>
    public void RemoveLightMaps(int start, int lenght)
    {
        if (start <= this.nightLightmapColor.Length)
        {
            int num = this.nightLightmapColor.Length - lenght;
            // Removing as many maps as exist, or more, clears the array entirely.
            if (num < 1)
            {
                this.nightLightmapColor = null;
            }
            else
            {
                Texture2D[] array = new Texture2D[num];
                for (int i = 0; i < num; i++)
                {
                    array[i] = this.nightLightmapColor[i];
                }
                this.nightLightmapColor = array;
                this.SetUpRenderers();
            }
            Shader.SetGlobalTexture(this._NightLM_ID, null);
        }
    }

    /// <summary>
    /// Additive scenes set their values once in Start and are not updated per frame.
    /// </summary>
    private void Update()
    {
        if (Application.isPlaying)
        {
            if (this.sceneIsAdditive)
            {
                return;
            }
            if (this._updateInEditor || this._updateRealTime)
            {
                this.dayNightManager.Update(Time.deltaTime);
                this.lastFrame_lerpDayNight = this.lerpDayNight;
                // The blend is set to the total cycle length from GetDayNightTime, not to the
                // elapsed time.
                this.lerpDayNight = this.dayNightManager.GetDayNightTime();
                this.SetGlobalValues();
                return;
            }
        }
        else
        {
            // In the editor a new manager is built and the shared state reset every frame, so the
            // cycle never advances between frames.
            this.dayNightManager = new DayNightManager();
            DayNightManager.ResetState();
            this.UpdatePlayMode();
        }
    }

    private void UpdatePlayMode()
    {
        if (this._updateInEditor || this._updateRealTime)
        {
            if (this.lerpDayNight != this.last_lerpDayNight)
            {
                Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
                // Uses the fixed timestep since frame time is not meaningful outside play mode.
                this.dayNightManager.Update(Time.fixedDeltaTime);
                this.lastFrame_lerpDayNight = this.lerpDayNight;
                this.lerpDayNight = this.dayNightManager.GetDayNightTime();
                this.SetGlobalValues();
            }
            this.last_updateRealTime = this._updateRealTime;
            return;
        }
        if (this._updateRealTime != this.last_updateRealTime)
        {
            // With real-time updating switched off, later lightmaps are placed after all current
            // ones.
            this.lightMapStartIndex = ((this.nightLightmapColor != null) ? this.nightLightmapColor.Length : 0);
            this.last_updateRealTime = this._updateRealTime;
            this.RestoreDayNightCicle();
        }
    }

    /// <summary>
    /// The afternoon light from GetLights(false) and the sunrise light from GetLights(true) are
    /// blended by lerpDayNight; lineHalf pulls their directions toward straight down, e.g. with
    /// lineHalf 0.5 a y of -0.2 becomes -0.6.
    /// </summary>
    private void SetGlobalValues()
    {
        LightsReferences lightsReferences = this.realTimeLightSettings.lightsReferences;
        Light light = lightsReferences.GetLights(false)[0];
        Light light2 = lightsReferences.GetLights(true)[0];
        Vector3 vector = light.transform.forward;
        Vector3 vector2 = light2.transform.forward;
        Color color2 = light2.color;
        float lineHalf = this.realTimeLightSettings.lineHalf;
        vector.y += (-1f + Mathf.Abs(vector.y)) * lineHalf;
        vector2.y += (-1f + Mathf.Abs(vector2.y)) * lineHalf;
        Quaternion quaternion = Quaternion.LookRotation(vector);
        Quaternion quaternion2 = Quaternion.LookRotation(vector2);
        // Quaternion.Lerp clamps its factor to 0..1, so blend values above 1 give the second
        // rotation.
        Quaternion quaternion3 = Quaternion.Lerp(quaternion, quaternion2, this.lerpDayNight);
        // Negated so shaders get the direction toward the light rather than the direction it
        // shines.
        Vector4 vector3 = -(quaternion3 * Vector3.forward);
        vector3.y += (-1f + Mathf.Abs(vector3.y)) * (1f - lineHalf);
        Vector4 vector4 = light.color;
        Shader.SetGlobalVector(this._LightDirectionID, vector3.normalized);
        Shader.SetGlobalVector(this._LightColorID, vector4);
        Shader.SetGlobalVector(this._LightDirection_nightID, -vector2.normalized);
        Shader.SetGlobalVector(this._LightColor_nightID, color2);
        Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
        lightsReferences = this.carRealTimeSettings.lightsReferences;
        light = lightsReferences.GetLights(false)[0];
        light2 = lightsReferences.GetLights(true)[0];
        float num = this.carRealTimeSettings.lineHalf;
        Vector3 forward = light.transform.forward;
        Vector3 forward2 = light2.transform.forward;
        Quaternion quaternion4 = Quaternion.LookRotation(forward);
        Quaternion quaternion5 = Quaternion.LookRotation(forward2);
        Quaternion quaternion11 = Quaternion.Lerp(quaternion4, quaternion5, this.lerpDayNight);
        Vector4 vector7 = -(quaternion11 * Vector3.forward);
        vector7.y += (-1f + Mathf.Abs(vector7.y)) * (1f - num);
        // The car light colour is a fixed white with alpha 0.5, ignoring the light colours.
        Vector4 vector8 = new Vector4(1f, 1f, 1f, 0.5f);
        Shader.SetGlobalVector(this._LightDirectionID_car, vector7.normalized);
        Shader.SetGlobalVector(this._LightColorID_car, vector8);
        Shader.SetGlobalVector(this._LightDirection_nightID_car, -forward2.normalized);
        Shader.SetGlobalVector(this._LightColor_nightID_car, color2);
        Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
    }

    /// <summary>
    /// Each child renderer from the start offset on gets its own property block carrying the night
    /// lightmap at the same position; renderers beyond the lightmap cap or the last map are left
    /// unchanged.
    /// </summary>
    private void SetUpRenderers()
    {
        MeshRenderer[] componentsInChildren = base.GetComponentsInChildren<MeshRenderer>();
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        if (this.propertyBlocks == null || this.propertyBlocks.Length < this.nightLightmapColor.Length)
        {
            this.propertyBlocks = new MaterialPropertyBlock[this.nightLightmapColor.Length];
        }
        else
        {
            // Clears all but the last entry.
            Array.Clear(this.propertyBlocks, 0, this.propertyBlocks.Length - 1);
        }
        int num = this.lightMapStartIndex;
        // Nothing is assigned once the start offset reaches the cap minus one.
        if (num >= ((int)ShaderValues.MAX_LIGHT_MAPS) - 1)
        {
            return;
        }
        int num2 = 0;
        while (num + num2 < componentsInChildren.Length && num2 + this.lightMapStartIndex < ((int)ShaderValues.MAX_LIGHT_MAPS) - 1 && num2 + this.lightMapStartIndex < this.nightLightmapColor.Length)
        {
            if (this.propertyBlocks[num2 + this.lightMapStartIndex] == null)
            {
                this.propertyBlocks[num + num2] = new MaterialPropertyBlock();
            }
            this.propertyBlocks[num + num2].SetTexture(LightMapGlobalSwitcher.instance._NightLM_ID, this.nightLightmapColor[num + num2]);
            componentsInChildren[num + num2].SetPropertyBlock(this.propertyBlocks[num + num2]);
            num2++;
        }
    }

    public Vector3 GetLightDirection()
    {
        LightsReferences lightsReferences = this.realTimeLightSettings.lightsReferences;
        float lineHalf = this.realTimeLightSettings.lineHalf;
        Vector3 vector = lightsReferences.GetLights(false)[0].transform.forward;
        vector.y += (-1f + Mathf.Abs(vector.y)) * lineHalf;
        return vector.normalized;
    }

    private void Start_Additive()
    {
        this.dayNightManager = new DayNightManager();
        DayNightManager.ResetState();
        this.SetUpShadersIDs();
        this.SetGlobalValues();
        this.SetUpRenderers();
    }

    private void OnDestroy()
    {
        if (Application.isPlaying)
        {
            this.dayNightManager = null;
            DayNightManager.ResetState();
            return;
        }
        this.SetGlobalValues();
    }

    /// <summary>
    /// Sets the blend to 0 globally and reapplies the first night lightmap; returns early if that
    /// block has not yet been created.
    /// </summary>
    public void ForceDay()
    {
        Shader.SetGlobalFloat(this._lerpDayNightID, 0f);
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        int num = 0;
        if (this.propertyBlocks[num] == null)
        {
            return;
        }
        Texture2D value_nightmap = this.nightLightmapColor[num];
        MaterialPropertyBlock materialPropertyBlock = this.propertyBlocks[num];
        materialPropertyBlock.SetTexture(this._NightLM_ID, value_nightmap);
        this.propertyBlocks[num] = materialPropertyBlock;
        this.SetUpRenderers();
    }

    /// <summary>
    /// Unlike ForceDay, creates the first property block when it is missing.
    /// </summary>
    public void RestoreDayNightCicle()
    {
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        int num = 0;
        Texture2D value_nightmap = this.nightLightmapColor[num];
        if (this.propertyBlocks[num] == null)
        {
            this.propertyBlocks[num] = new MaterialPropertyBlock();
        }
        MaterialPropertyBlock materialPropertyBlock = this.propertyBlocks[num];
        materialPropertyBlock.SetTexture(this._NightLM_ID, value_nightmap);
        this.propertyBlocks[num] = materialPropertyBlock;
        this.ResetLights();
        this.SetUpRenderers();
    }

    private void ResetLights()
    {
        this.realTimeLightSettings.lightsReferences.ResetLights();
        this.carRealTimeSettings.lightsReferences.ResetLights();
    }

    public static LightMapGlobalSwitcher instance;

    [Header("REAL TIME SETTINGS")]
    public RealTimeLightSettings realTimeLightSettings;

    public RealTimeLightSettings carRealTimeSettings;

    [Header("Set Up")]
    public bool sceneIsAdditive;

    public bool _updateInEditor;

    public bool _updateRealTime;

    [Header("FORCE DAY or NIGHT")]
    [Range(0f, 1.5f)]
    public float lerpDayNight;

    [Header("NIGHT LIGHTMAPS")]
    public Texture2D[] nightLightmapColor;

    public MaterialPropertyBlock[] propertyBlocks;

    private Light dayLight;

    private Light nightLight;

    private Light dayLight_car;

    private Light nightLight_car;

    private float lastFrame_lerpDayNight;

    private float last_lerpDayNight;

    private bool last_updateRealTime;

    private int _NightLM_ID;

    private int _lerpDayNightID;

    private int _LightDirectionID;

    private int _LightColorID;

    private int _LightDirection_nightID;

    private int _LightColor_nightID;

    private int _LightDirectionID_car;

    private int _LightColorID_car;

    private int _LightDirection_nightID_car;

    private int _LightColor_nightID_car;

    private DayNightManager dayNightManager;

    private int lightMapStartIndex;
}
