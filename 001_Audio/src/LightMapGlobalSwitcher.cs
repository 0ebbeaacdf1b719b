/*
 * Feeds global lighting shader values and per-renderer night lightmaps for a scene, in edit mode
 * and in play. Awake registers the first instance as static and, in play, destroys both
 * RealTimeLightSettings components. Start caches shader property IDs, may create the shared
 * DayNightManager, then pushes light directions, colours and the blend value with SetGlobalValues
 * and hands night lightmaps to child renderers with SetUpRenderers. Update advances the manager
 * and pushes the globals again each frame while either update flag is set. AddLightMaps and
 * RemoveLightMaps grow or shrink nightLightmapColor, which SetUpRenderers maps onto MeshRenderers
 * by position, starting from lightMapStartIndex.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public partial class LightMapGlobalSwitcher : MonoBehaviour
{
    private void Awake()
    {
        if (LightMapGlobalSwitcher.instance == null)
        {
            LightMapGlobalSwitcher.instance = this;
        }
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
            // An additive scene takes the Start_Additive path whatever the update flags say, and
            // in play Update does nothing for it.
            if (this.sceneIsAdditive)
            {
                this.Start_Additive();
                return;
            }
            this.SetUpShadersIDs();
            // The manager is created only under this condition, and Update uses it only under the
            // same one.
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
            // Edit mode creates no manager here; Update builds a fresh one every frame instead.
            this.SetUpRenderers();
            this.SetUpShadersIDs();
        }
        // Runs for every path except the additive one, which returns above after doing these same
        // two steps itself.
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
    /// Appends night lightmaps and returns an index capped by MAX_LIGHT_MAPS. With no stored array,
    /// every texture is copied, lightMapStartIndex becomes 0, renderers are not refreshed here, and
    /// the result is MAX_LIGHT_MAPS - 1 whatever the count.
    /// </summary>
    public int AddLightMaps(Texture2D[] newNightTextures)
    {
        int i = 0;
        int newLength = (int)ShaderValues.MAX_LIGHT_MAPS;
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
            // Example: with 3 stored maps, 4 new ones and a cap of 5, newLength is 5,
            // lightMapStartIndex is 3, only the first 2 new maps are kept and 4 is returned.
            newLength = Mathf.Min(this.nightLightmapColor.Length + newNightTextures.Length, (int)ShaderValues.MAX_LIGHT_MAPS);
            // New maps start where the old array ended, so the SetUpRenderers call below fills
            // only the new slots.
            this.lightMapStartIndex = this.nightLightmapColor.Length;
            Texture2D[] textures = new Texture2D[newLength];
            for (int j = 0; j < this.lightMapStartIndex; j++)
            {
                textures[j] = this.nightLightmapColor[j];
            }
            int addedCount = newLength - this.lightMapStartIndex;
            for (int k = 0; k < addedCount; k++)
            {
                textures[this.lightMapStartIndex + k] = newNightTextures[k];
            }
            this.nightLightmapColor = textures;
            this.SetUpRenderers();
        }
        return newLength - 1;
    }

    /// <summary>
    /// Drops length entries from the end, keeping the first Length - length; start is only checked
    /// against the array length and does not choose which maps go. Example: with 6 maps and length
    /// 2, maps 0 to 3 stay. When none would remain the array becomes null and renderers are not
    /// refreshed. Either way the global night lightmap texture is cleared.
    /// </summary>
    public void RemoveLightMaps(int start, int length)
    {
        if (start <= this.nightLightmapColor.Length)
        {
            int keptCount = this.nightLightmapColor.Length - length;
            if (keptCount < 1)
            {
                this.nightLightmapColor = null;
            }
            else
            {
                Texture2D[] keptTextures = new Texture2D[keptCount];
                for (int i = 0; i < keptCount; i++)
                {
                    keptTextures[i] = this.nightLightmapColor[i];
                }
                this.nightLightmapColor = keptTextures;
                this.SetUpRenderers();
            }
            Shader.SetGlobalTexture(this._NightLM_ID, null);
        }
    }

    private void Update()
    {
        if (Application.isPlaying)
        {
            if (this.sceneIsAdditive)
            {
                return;
            }
            // Advances the shared clock by frame time and copies the manager's GetDayNightTime
            // result into lerpDayNight before pushing globals, so any value set in the inspector
            // is replaced every frame.
            if (this._updateInEditor || this._updateRealTime)
            {
                this.dayNightManager.Update(Time.deltaTime);
                this.lastFrame_lerpDayNight = this.lerpDayNight;
                this.lerpDayNight = this.dayNightManager.GetDayNightTime();
                this.SetGlobalValues();
                return;
            }
        }
        else
        {
            // A new manager is built and the shared clock reset every frame, so UpdatePlayMode
            // always advances it from Day at time 0.
            this.dayNightManager = new DayNightManager();
            DayNightManager.ResetState();
            this.UpdatePlayMode();
        }
    }

    private void UpdatePlayMode()
    {
        if (this._updateInEditor || this._updateRealTime)
        {
            // Acts only when lerpDayNight differs from last_lerpDayNight, and steps the clock by
            // fixedDeltaTime rather than frame time.
            if (this.lerpDayNight != this.last_lerpDayNight)
            {
                Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
                this.dayNightManager.Update(Time.fixedDeltaTime);
                this.lastFrame_lerpDayNight = this.lerpDayNight;
                this.lerpDayNight = this.dayNightManager.GetDayNightTime();
                this.SetGlobalValues();
            }
            this.last_updateRealTime = this._updateRealTime;
            return;
        }
        // With both flags off, on the frame real-time updating flips, lightMapStartIndex moves to
        // the array length, so the SetUpRenderers loop inside RestoreDayNightCicle assigns no
        // renderer; block 0 and the light intensities are still reset.
        if (this._updateRealTime != this.last_updateRealTime)
        {
            this.lightMapStartIndex = ((this.nightLightmapColor != null) ? this.nightLightmapColor.Length : 0);
            this.last_updateRealTime = this._updateRealTime;
            this.RestoreDayNightCicle();
        }
    }

    private void SetGlobalValues()
    {
        // Element 0 of GetLights is the afternoon light for false and the sunrise light for true.
        LightsReferences lightsReferences = this.realTimeLightSettings.lightsReferences;
        Light light = lightsReferences.GetLights(false)[0];
        Light light2 = lightsReferences.GetLights(true)[0];
        Vector3 afternoonDirection = light.transform.forward;
        Vector3 sunriseDirection = light2.transform.forward;
        Color sunriseColor = light2.color;
        float lineHalf = this.realTimeLightSettings.lineHalf;
        // Lowers y by lineHalf × (1 − |y|); e.g. y = -0.5 with lineHalf 0.5 becomes -0.5 + (-0.5 ×
        // 0.5) = -0.75.
        afternoonDirection.y += (-1f + Mathf.Abs(afternoonDirection.y)) * lineHalf;
        sunriseDirection.y += (-1f + Mathf.Abs(sunriseDirection.y)) * lineHalf;
        Quaternion afternoonRotation = Quaternion.LookRotation(afternoonDirection);
        Quaternion sunriseRotation = Quaternion.LookRotation(sunriseDirection);
        // Quaternion.Lerp clamps t to 0..1, so any blend value of 1 or more gives the sunrise
        // rotation.
        Quaternion blendedRotation = Quaternion.Lerp(afternoonRotation, sunriseRotation, this.lerpDayNight);
        // Negating the forward vector gives the direction toward the light; the same y lowering
        // then runs again with weight 1 − lineHalf.
        Vector4 lightDirection = -(blendedRotation * Vector3.forward);
        lightDirection.y += (-1f + Mathf.Abs(lightDirection.y)) * (1f - lineHalf);
        Vector4 lightColor = light.color;
        Shader.SetGlobalVector(this._LightDirectionID, lightDirection.normalized);
        Shader.SetGlobalVector(this._LightColorID, lightColor);
        // The night values use the adjusted sunrise direction directly, with no blend.
        Shader.SetGlobalVector(this._LightDirection_nightID, -sunriseDirection.normalized);
        Shader.SetGlobalVector(this._LightColor_nightID, sunriseColor);
        Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
        // The car set repeats the blend with carRealTimeSettings but skips the first y lowering.
        // Its day colour is fixed white with alpha 0.5, and its night colour reuses the scene's
        // sunrise colour.
        lightsReferences = this.carRealTimeSettings.lightsReferences;
        light = lightsReferences.GetLights(false)[0];
        light2 = lightsReferences.GetLights(true)[0];
        float carLineHalf = this.carRealTimeSettings.lineHalf;
        Vector3 forward = light.transform.forward;
        Vector3 forward2 = light2.transform.forward;
        Quaternion carAfternoonRotation = Quaternion.LookRotation(forward);
        Quaternion carSunriseRotation = Quaternion.LookRotation(forward2);
        Quaternion carBlendedRotation = Quaternion.Lerp(carAfternoonRotation, carSunriseRotation, this.lerpDayNight);
        Vector4 carLightDirection = -(carBlendedRotation * Vector3.forward);
        carLightDirection.y += (-1f + Mathf.Abs(carLightDirection.y)) * (1f - carLineHalf);
        Vector4 carLightColor = new Vector4(1f, 1f, 1f, 0.5f);
        Shader.SetGlobalVector(this._LightDirectionID_car, carLightDirection.normalized);
        Shader.SetGlobalVector(this._LightColorID_car, carLightColor);
        Shader.SetGlobalVector(this._LightDirection_nightID_car, -forward2.normalized);
        Shader.SetGlobalVector(this._LightColor_nightID_car, sunriseColor);
        Shader.SetGlobalFloat(this._lerpDayNightID, this.lerpDayNight);
    }

    /// <summary>
    /// Each child renderer from the start offset on gets its own property block carrying the night
    /// lightmap at the same position; renderers beyond the lightmap cap or the last map are left
    /// unchanged.
    /// </summary>
    private void SetUpRenderers()
    {
        MeshRenderer[] renderers = base.GetComponentsInChildren<MeshRenderer>();
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        // Blocks are reallocated only when too short; otherwise existing entries are cleared and
        // new blocks are made in the loop.
        if (this.propertyBlocks == null || this.propertyBlocks.Length < this.nightLightmapColor.Length)
        {
            this.propertyBlocks = new MaterialPropertyBlock[this.nightLightmapColor.Length];
        }
        else
        {
            Array.Clear(this.propertyBlocks, 0, this.propertyBlocks.Length - 1);
        }
        int startIndex = this.lightMapStartIndex;
        if (startIndex >= ((int)ShaderValues.MAX_LIGHT_MAPS) - 1)
        {
            return;
        }
        int offset = 0;
        // Renderer, block and texture share one index, startIndex + offset, so the k-th child
        // MeshRenderer gets the k-th night map. The loop stops at the first limit it reaches:
        // renderers, cap minus one, or stored maps. Example: start 3, 5 maps, 10 renderers, cap 8
        // assigns indices 3 and 4.
        while (startIndex + offset < renderers.Length && offset + this.lightMapStartIndex < ((int)ShaderValues.MAX_LIGHT_MAPS) - 1 && offset + this.lightMapStartIndex < this.nightLightmapColor.Length)
        {
            if (this.propertyBlocks[offset + this.lightMapStartIndex] == null)
            {
                this.propertyBlocks[startIndex + offset] = new MaterialPropertyBlock();
            }
            // The ID is read through the static instance, not this object, so that instance must
            // already have run SetUpShadersIDs.
            this.propertyBlocks[startIndex + offset].SetTexture(LightMapGlobalSwitcher.instance._NightLM_ID, this.nightLightmapColor[startIndex + offset]);
            renderers[startIndex + offset].SetPropertyBlock(this.propertyBlocks[startIndex + offset]);
            offset++;
        }
    }

    /// <summary>
    /// Applies the same y lowering to the afternoon light as SetGlobalValues does, without the
    /// blend, and returns it normalized and not negated.
    /// </summary>
    public Vector3 GetLightDirection()
    {
        LightsReferences lightsReferences = this.realTimeLightSettings.lightsReferences;
        float lineHalf = this.realTimeLightSettings.lineHalf;
        Vector3 vector = lightsReferences.GetLights(false)[0].transform.forward;
        vector.y += (-1f + Mathf.Abs(vector.y)) * lineHalf;
        return vector.normalized;
    }

    /// <summary>
    /// An additive scene resets the shared clock and pushes the globals once; nothing updates them
    /// per frame afterwards.
    /// </summary>
    private void Start_Additive()
    {
        this.dayNightManager = new DayNightManager();
        DayNightManager.ResetState();
        this.SetUpShadersIDs();
        this.SetGlobalValues();
        this.SetUpRenderers();
    }

    /// <summary>
    /// In play, dropping the manager returns the shared static clock to Day at 0; in edit mode the
    /// globals are pushed once more instead.
    /// </summary>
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
    /// Sets the blend to 0 on shaders only; lerpDayNight is unchanged, so the next SetGlobalValues
    /// writes it over. Returns early when there are no maps or block 0 does not exist.
    /// </summary>
    public void ForceDay()
    {
        Shader.SetGlobalFloat(this._lerpDayNightID, 0f);
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        if (this.propertyBlocks[0] == null)
        {
            return;
        }
        this.propertyBlocks[0].SetTexture(this._NightLM_ID, this.nightLightmapColor[0]);
        this.SetUpRenderers();
    }

    /// <summary>
    /// Unlike ForceDay, this creates block 0 when it is missing before setting its texture.
    /// </summary>
    public void RestoreDayNightCicle()
    {
        if (this.nightLightmapColor == null || this.nightLightmapColor.Length == 0)
        {
            return;
        }
        if (this.propertyBlocks[0] == null)
        {
            this.propertyBlocks[0] = new MaterialPropertyBlock();
        }
        this.propertyBlocks[0].SetTexture(this._NightLM_ID, this.nightLightmapColor[0]);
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

    /// <summary>
    /// SetGlobalValues treats any value of 1 or more as full sunrise because the rotation blend
    /// clamps.
    /// </summary>
    [Header("FORCE DAY or NIGHT")]
    [Range(0f, 1.5f)]
    public float lerpDayNight;

    [Header("NIGHT LIGHTMAPS")]
    public Texture2D[] nightLightmapColor;

    /// <summary>
    /// Indexed like nightLightmapColor and the child renderers.
    /// </summary>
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

    /// <summary>
    /// Position where SetUpRenderers starts assigning maps; AddLightMaps and UpdatePlayMode set it.
    /// </summary>
    private int lightMapStartIndex;
}
