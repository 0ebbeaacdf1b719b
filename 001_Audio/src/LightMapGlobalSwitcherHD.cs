/*
 * Switches a scene's baked lighting between day, afternoon, night and sunrise sets by following
 * DayNightManagerHD, and provides helpers for blending lights. LightMapGlobalSwitcherHD stores
 * itself in the static instance. In a non-additive scene it owns the cycle and ticks it each
 * frame, then reads the phase back. UpdatePlayMode turns the phase into four flags that pick the
 * active lightmap object group plus the fog and shadow colours, while transition phases enable the
 * real-time environment light instead. Additive scenes copy the phase, duration and object
 * references from the instance every frame. Extra night, afternoon and sunrise lightmaps reach
 * child renderers through per-renderer property blocks.
 */
using System;
using System.Linq;
using UnityEngine;

public static class LerpUtils
{
	/// <summary>
	/// The first half of t blends a to b and the second half blends b to c; for example, t = 0.75
	/// gives 0.75 / 0.5 - 1 = 0.5, halfway from b to c, and t = 0.5 returns b exactly.
	/// </summary>
	public static Color Lerp3Colors(Color a, Color b, Color c, float t)
	{
		if (t <= 0.5f)
		{
			return Color.Lerp(a, b, t / 0.5f);
		}
		return Color.Lerp(b, c, t / 0.5f - 1f);
	}

	/// <summary>
	/// Splits 0..1 into lights.Length equal segments and blends the two lights that bound t. With 4
	/// lights and t = 0.6, the segment is 0.25, index is 2, nextIndex is 3 and localT is (0.6 -
	/// 0.5) / 0.25 = 0.4. At t &gt;= 1 both indices are the last light and localT is at least 1, so
	/// that light is copied.
	/// </summary>
	public static void LerpDirLights(Light[] lights, float t, ref Light finalLight)
	{
		float segmentLength = 1f / lights.Length;
		int index = t < 1f ? Mathf.FloorToInt(t * lights.Length) : lights.Length - 1;
		int nextIndex = index < lights.Length - 1 ? index + 1 : index;
		float localT = (t - segmentLength * index) / segmentLength;
		Light a = lights[index];
		Light b = lights[nextIndex];
		Lerp2DirLights(a, b, localT, ref finalLight);
	}

	/// <summary>
	/// Values of t at or beyond 0 and 1 copy the end light exactly instead of extrapolating; only
	/// values strictly between them blend the seven properties.
	/// </summary>
	public static void Lerp2DirLights(Light a, Light b, float t, ref Light finalLight)
	{
		if (t <= 0f)
		{
			CopyLights(a, ref finalLight);
			return;
		}
		if (t >= 1f)
		{
			CopyLights(b, ref finalLight);
			return;
		}
		finalLight.color = Color.Lerp(a.color, b.color, t);
		finalLight.intensity = Mathf.Lerp(a.intensity, b.intensity, t);
		finalLight.shadowStrength = Mathf.Lerp(a.shadowStrength, b.shadowStrength, t);
		finalLight.range = Mathf.Lerp(a.range, b.range, t);
		finalLight.spotAngle = Mathf.Lerp(a.spotAngle, b.spotAngle, t);
		finalLight.cookieSize = Mathf.Lerp(a.cookieSize, b.cookieSize, t);
		finalLight.transform.rotation = Quaternion.Lerp(a.transform.rotation, b.transform.rotation, t);
	}

	/// <summary>
	/// Writes the same seven properties that Lerp2DirLights blends, so a clamped blend and a copy
	/// leave the target in the same shape.
	/// </summary>
	public static void CopyLights(Light a, ref Light finalLight)
	{
		finalLight.color = a.color;
		finalLight.intensity = a.intensity;
		finalLight.shadowStrength = a.shadowStrength;
		finalLight.range = a.range;
		finalLight.spotAngle = a.spotAngle;
		finalLight.cookieSize = a.cookieSize;
		finalLight.transform.rotation = a.transform.rotation;
	}
}
[ExecuteInEditMode]
public class LightMapGlobalSwitcherHD : MonoBehaviour
{
	/// <summary>
	/// DayNightManagerHD writes the new phase and duration here at each phase change, and additive
	/// scenes copy their settings from it every frame.
	/// </summary>
	public static LightMapGlobalSwitcherHD instance;

	/// <summary>
	/// Created only in Start of a non-additive scene during play; when it is null, Update does not
	/// tick the cycle.
	/// </summary>
	private DayNightManagerHD dayNightManager;

	[Header("Common")]
	public bool sceneIsAdditive;

	public bool manualMode;

	/// <summary>
	/// Holds last frame's manualMode so that a toggle can be detected and the tracking values
	/// reset.
	/// </summary>
	private bool _manualMode;

	[HideInInspector]
	public bool _updateInEditor;

	[HideInInspector]
	public bool _updateRealTime;

	/// <summary>
	/// In automatic mode this holds GetDayNightTime on the 0..25 scale; in manual mode its
	/// thresholds at 0.4999 and 0.9999 choose the phase.
	/// </summary>
	private float lerpDayNight;

	[Header("Manual Mode")]
	public DayNightManagerHD.DayNightState currentTransitionState;

	/// <summary>
	/// Passed to DayNightManagerHD in Start; after that, DayNightManagerHD overwrites it at every
	/// phase end.
	/// </summary>
	public float stateDuration;

	public bool day;

	public bool afternoon;

	public bool night;

	public bool sunrise;

	private bool isSunrise;

	[Header("RealTime Mode")]
	public LayerMask envLightLayer;

	public Light realTimeEnvironmetLight;

	public LightsReferences envLightsSettings;

	public Texture2D[] afternoon_LightmapColor;

	public Texture2D[] nightLightmapColor;

	public Texture2D[] sunrise_LightmapColor;

	/// <summary>
	/// Indexed like the child MeshRenderer array. SetAdditionalLightmaps grows it to the renderer
	/// count and reuses existing blocks.
	/// </summary>
	public MaterialPropertyBlock[] propertyBlocks;

	private float lastFrame_lerpDayNight;

	private float last_lerpDayNight;

	private bool last_updateRealTime;

	private int _lerpDayNightID;

	/// <summary>
	/// Filled by SetUpShadersIDs in Awake, which must run before UpdatePlayMode or
	/// SetAdditionalLightmaps read these ids.
	/// </summary>
	private int _AfternoonSunriseID;

	private int _NightLM_ID;

	private int _AfternoonLM_ID;

	private int _SunriseLM_ID;

	private int _ShadowColorID;

	[Header("Render Settings")]
	public Color colorDayFog;

	public Color colorAfternoonFog;

	public Color colorNightFog;

	public Color colorSunriseFog;

	[Header("Shadow Color")]
	public Color colorDayShadow;

	public Color colorAfternoonShadow;

	public Color colorNightShadow;

	public Color colorSunriseShadow;

	[Header("LightMaps")]
	public GameObject dayLightmapObjects;

	public GameObject afternoonLightMapObjects;

	public GameObject nightLightmapObjects;

	public GameObject sunriseLightmapObjects;

	/// <summary>
	/// First renderer index that SetAdditionalLightmaps refreshes. AddLightMaps sets it to the old
	/// night count and RemoveLightMaps sets it back to 0.
	/// </summary>
	private int lightMapStartIndex;

	private void Awake()
	{
		// An additive scene's switcher follows the main scene's, so it takes the shared instance
		// only when there is none.
		if (instance == null || !sceneIsAdditive)
		{
			instance = this;
		}
		// Runs before either branch, because UpdatePlayMode needs _AfternoonSunriseID and
		// _ShadowColorID.
		SetUpShadersIDs();
		// The static phase starts at Day, so during play this early return is taken unless the
		// phase holds IsNotPlayMode; light, lightmap and additive setup then run only in the other
		// case or in the editor.
		if (Application.isPlaying && DayNightManagerHD.GetState() != DayNightManagerHD.DayNightState.IsNotPlayMode)
		{
			UpdatePlayMode();
			return;
		}
		SetUpDirectionalLights();
		SetAdditionalLightmaps();
		if (sceneIsAdditive)
		{
			Start_Additive();
		}
	}

	private void Start()
	{
		if (Application.isPlaying)
		{
			// The scene's own cycle; an additive scene follows the instance's.
			if (!sceneIsAdditive)
			{
				// Each non-additive switcher builds the cycle from its own stateDuration, which
				// resets the shared clock.
				dayNightManager = new DayNightManagerHD(stateDuration);
			}
			// Every switcher subscribes, additive ones included. The handler copies the new phase
			// and sets the skybox globals with the same mapping that DayNightManagerHD.Update
			// uses.
			DayNightManagerHD.StateChanged += delegate(DayNightManagerHD.DayNightState state)
			{
				currentTransitionState = state;
				float t = 0f;
				float b = 0f;
				switch (state)
				{
					case DayNightManagerHD.DayNightState.Day:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLighten;
						break;
					case DayNightManagerHD.DayNightState.Afternoon:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNoon;
						break;
					case DayNightManagerHD.DayNightState.SunriseToDay:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNoon;
						b = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLighten;
						break;
					case DayNightManagerHD.DayNightState.Night:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNight;
						break;
					case DayNightManagerHD.DayNightState.Sunrise:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNight;
						b = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNoon;
						break;
					case DayNightManagerHD.DayNightState.AfternoonToNight:
						t = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNoon;
						b = GraphicsManager.Instance.GetCurrentGraphicsData().skyboxLightenNight;
						break;
				}
				Shader.SetGlobalFloat("_SkyboxLightenTW1", t);
				Shader.SetGlobalFloat("_SkyboxLightenTW2", b);
			};
		}
	}

	private void Update()
	{
		// Only the switcher that owns the manager ticks it, so the cycle advances once per frame
		// however many switchers are loaded.
		if (Application.isPlaying && dayNightManager != null)
		{
			dayNightManager.Update(Time.deltaTime);
		}
		// Additive scenes mirror the instance, so UpdatePlayMode below works on the instance's
		// phase, light and object groups.
		if (sceneIsAdditive)
		{
			currentTransitionState = instance.currentTransitionState;
			stateDuration = instance.stateDuration;
			realTimeEnvironmetLight = instance.realTimeEnvironmetLight;
			nightLightmapObjects = instance.nightLightmapObjects;
			afternoonLightMapObjects = instance.afternoonLightMapObjects;
			sunriseLightmapObjects = instance.sunriseLightmapObjects;
		}
		if (manualMode != _manualMode)
		{
			// After a toggle, last_lerpDayNight drops to 0 so the next manual check re-evaluates
			// unless lerpDayNight is also 0.
			lastFrame_lerpDayNight = -1f;
			last_lerpDayNight = 0f;
			_manualMode = manualMode;
		}
		// In LV_01Main the phase is not pulled here, so currentTransitionState keeps what
		// DayNightManagerHD, the StateChanged handler or ForceDay last set.
		if (ManagerScenes.Instance.GetCurrentScene() != Scenes.LV_01Main)
		{
			if (manualMode)
			{
				if (last_lerpDayNight != lerpDayNight)
				{
					last_lerpDayNight = lerpDayNight;
					// For example, lerpDayNight 0.3 selects Day, 0.7 selects Night, and 1.0
					// selects Night and wraps the value back to 0.
					if (lerpDayNight < 0.4999f)
					{
						currentTransitionState = DayNightManagerHD.DayNightState.Day;
					}
					else if (lerpDayNight < 0.9999f)
					{
						currentTransitionState = DayNightManagerHD.DayNightState.Night;
					}
					else
					{
						currentTransitionState = DayNightManagerHD.DayNightState.Night;
						lerpDayNight = 0f;
					}
				}
			}
			else
			{
				if (DayNightManagerHD.GetDayNightTime() != last_lerpDayNight)
				{
					last_lerpDayNight = DayNightManagerHD.GetDayNightTime();
					lerpDayNight = DayNightManagerHD.GetDayNightTime();
					if (lerpDayNight == 25f)
					{
						currentTransitionState = DayNightManagerHD.DayNightState.Day;
					}
				}
				// Automatic mode takes the phase straight from DayNightManagerHD on every frame.
				currentTransitionState = DayNightManagerHD.GetState();
			}
			isSunrise = DayNightManagerHD.IsSunrise();
		}
		// Runs every frame in every scene, applying whatever phase currentTransitionState now
		// holds.
		UpdatePlayMode();
	}

	private void UpdatePlayMode()
	{
		// Main phases set one flag and switch the real-time light off. Transition phases clear all
		// flags and switch it on, so none of the flag branches below runs and the lightmap groups
		// and fog stay as the previous main phase left them.
		switch (currentTransitionState)
		{
		case DayNightManagerHD.DayNightState.Day:
			day = true;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = false;
			break;
		case DayNightManagerHD.DayNightState.DayToAfternoon:
			day = false;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = true;
			break;
		case DayNightManagerHD.DayNightState.Afternoon:
			day = false;
			afternoon = true;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = false;
			break;
		case DayNightManagerHD.DayNightState.AfternoonToNight:
			day = false;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = true;
			break;
		case DayNightManagerHD.DayNightState.Night:
			day = false;
			afternoon = false;
			night = true;
			sunrise = false;
			realTimeEnvironmetLight.enabled = false;
			break;
		case DayNightManagerHD.DayNightState.NightToSunrise:
			day = false;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = true;
			break;
		case DayNightManagerHD.DayNightState.Sunrise:
			day = false;
			afternoon = false;
			night = false;
			sunrise = true;
			realTimeEnvironmetLight.enabled = false;
			nightLightmapObjects.SetActive(true);
			break;
		case DayNightManagerHD.DayNightState.SunriseToDay:
			day = false;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = true;
			break;
		case DayNightManagerHD.DayNightState.IsNotPlayMode:
			// IsNotPlayMode zeroes _AfternoonSunrise, shows only the sunrise group and returns
			// before any fog or shadow colour is set.
			Shader.SetGlobalFloat(_AfternoonSunriseID, 0f);
			day = false;
			afternoon = false;
			night = false;
			sunrise = false;
			realTimeEnvironmetLight.enabled = false;
			dayLightmapObjects.SetActive(false);
			nightLightmapObjects.SetActive(false);
			afternoonLightMapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(true);
			return;
		}
		// The flags are checked in the order day, afternoon, night, sunrise. Each branch sets the
		// fog colour, the subtractive shadow colour and the global _ShadowColor, and leaves
		// exactly one lightmap group active.
		if (day)
		{
			RenderSettings.fogColor = colorDayFog;
			RenderSettings.subtractiveShadowColor = colorDayShadow;
			Shader.SetGlobalColor(_ShadowColorID, colorDayShadow);
			dayLightmapObjects.SetActive(true);
			dayLightmapObjects.SetActive(true);
			nightLightmapObjects.SetActive(false);
			afternoonLightMapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(false);
			return;
		}
		if (afternoon)
		{
			RenderSettings.fogColor = colorAfternoonFog;
			RenderSettings.subtractiveShadowColor = colorAfternoonShadow;
			Shader.SetGlobalColor(_ShadowColorID, colorAfternoonShadow);
			dayLightmapObjects.SetActive(false);
			afternoonLightMapObjects.SetActive(true);
			nightLightmapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(false);
			return;
		}
		if (night)
		{
			RenderSettings.fogColor = colorNightFog;
			RenderSettings.subtractiveShadowColor = colorNightShadow;
			Shader.SetGlobalColor(_ShadowColorID, colorNightShadow);
			dayLightmapObjects.SetActive(false);
			nightLightmapObjects.SetActive(true);
			afternoonLightMapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(false);
			return;
		}
		if (sunrise)
		{
			RenderSettings.fogColor = colorSunriseFog;
			RenderSettings.subtractiveShadowColor = colorSunriseShadow;
			Shader.SetGlobalColor(_ShadowColorID, colorSunriseShadow);
			dayLightmapObjects.SetActive(false);
			nightLightmapObjects.SetActive(false);
			afternoonLightMapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(true);
		}
	}

	public void ForceDay()
	{
		// The shared cycle goes back to Day, but this switcher shows SunriseToDay until Update or
		// a StateChanged replaces the phase; outside LV_01Main in automatic mode, that happens on
		// the next frame.
		DayNightManagerHD.ResetState();
		currentTransitionState = DayNightManagerHD.DayNightState.SunriseToDay;
	}

	public void RestoreDayNightCicle()
	{
		// Outside play mode the shared phase is left untouched. ResetState raises no StateChanged.
		if (Application.isPlaying)
		{
			DayNightManagerHD.ResetState();
		}
	}

	private void SetUpShadersIDs()
	{
		// The ids are cached once so that per-frame shader calls avoid string lookups.
		_lerpDayNightID = Shader.PropertyToID("_LerpDayNight");
		_AfternoonSunriseID = Shader.PropertyToID("_AfternoonSunrise");
		_NightLM_ID = Shader.PropertyToID("_NightLM_ID");
		_AfternoonLM_ID = Shader.PropertyToID("_AfternoonLM_ID");
		_SunriseLM_ID = Shader.PropertyToID("_SunriseLM_ID");
		_ShadowColorID = Shader.PropertyToID("_ShadowColor");
	}

	private void SetUpDirectionalLights()
	{
		// During play, lights and the day group are applied only in Day or DayToAfternoon, but the
		// day fog and shadow colours below are set in every case.
		if (Application.isPlaying)
		{
			if (DayNightManagerHD.GetState() == DayNightManagerHD.DayNightState.Day || DayNightManagerHD.GetState() == DayNightManagerHD.DayNightState.DayToAfternoon)
			{
				SetDirectionalLightValues();
				nightLightmapObjects.SetActive(false);
				afternoonLightMapObjects.SetActive(false);
				sunriseLightmapObjects.SetActive(false);
				dayLightmapObjects.SetActive(true);
			}
		}
		else
		{
			SetDirectionalLightValues();
			nightLightmapObjects.SetActive(false);
			afternoonLightMapObjects.SetActive(false);
			sunriseLightmapObjects.SetActive(false);
			dayLightmapObjects.SetActive(true);
		}
		RenderSettings.fogColor = colorDayFog;
		RenderSettings.subtractiveShadowColor = colorDayShadow;
	}

	private void SetDirectionalLightValues()
	{
		// Only the first entry supplies ambient colour and reflection intensity; a null or empty
		// array leaves RenderSettings unchanged.
		if (envLightsSettings.directionalLds != null && envLightsSettings.directionalLds.Length > 0)
		{
			RenderSettings.ambientLight = envLightsSettings.directionalLds[0].ambientColor;
			RenderSettings.reflectionIntensity = envLightsSettings.directionalLds[0].ambienceIntensity;
		}
	}

	/// <summary>
	/// Each child renderer from lightMapStartIndex on gets its own block carrying the night,
	/// afternoon and sunrise lightmaps at its position, up to the lightmap cap.
	/// </summary>
	private void SetAdditionalLightmaps()
	{
		MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
		// The array only grows, and blocks already created are kept and overwritten in place.
		if (propertyBlocks == null || propertyBlocks.Length < renderers.Length)
		{
			Array.Resize(ref propertyBlocks, renderers.Length);
		}
		// Bounded by both the renderer count and MAX_LIGHT_MAPS; for example, 5 renderers and a
		// start of 3 refresh indices 3 and 4 only.
		for (int i = lightMapStartIndex; i < renderers.Length && i < (int)ShaderValues.MAX_LIGHT_MAPS; i++)
		{
			if (propertyBlocks[i] == null)
			{
				propertyBlocks[i] = new MaterialPropertyBlock();
			}
			// Renderer i receives lightmap i of each kind, in GetComponentsInChildren order; a
			// kind with fewer entries gives that renderer null.
			propertyBlocks[i].SetTexture(_NightLM_ID, LightmapAt(nightLightmapColor, i));
			propertyBlocks[i].SetTexture(_AfternoonLM_ID, LightmapAt(afternoon_LightmapColor, i));
			propertyBlocks[i].SetTexture(_SunriseLM_ID, LightmapAt(sunrise_LightmapColor, i));
			renderers[i].SetPropertyBlock(propertyBlocks[i]);
		}
	}

	private static Texture2D LightmapAt(Texture2D[] lightmaps, int index)
	{
		// A null array or an index past its end yields null instead of throwing.
		return (lightmaps != null && index < lightmaps.Length) ? lightmaps[index] : null;
	}

	/// <summary>
	/// Appends the lightmaps of each kind up to MAX_LIGHT_MAPS, refreshes the renderers from the
	/// first new position and returns the last night index.
	/// </summary>
	public int AddLightMaps(Texture2D[] newNightTextures, Texture2D[] newAfternoonTextures, Texture2D[] newSunriseTextures)
	{
		// Read before concatenating, so the refresh starts at the first new position. For example,
		// 3 existing and 2 new night maps give a start of 3, a length of 5 and a return value of
		// 4, as long as the cap allows it.
		lightMapStartIndex = nightLightmapColor.Length;
		// Take drops new entries past the cap, and the three arrays are trimmed independently, so
		// their lengths can differ.
		nightLightmapColor = nightLightmapColor.Concat(newNightTextures).Take((int)ShaderValues.MAX_LIGHT_MAPS).ToArray();
		afternoon_LightmapColor = afternoon_LightmapColor.Concat(newAfternoonTextures).Take((int)ShaderValues.MAX_LIGHT_MAPS).ToArray();
		sunrise_LightmapColor = sunrise_LightmapColor.Concat(newSunriseTextures).Take((int)ShaderValues.MAX_LIGHT_MAPS).ToArray();
		SetAdditionalLightmaps();
		return nightLightmapColor.Length - 1;
	}

	/// <summary>
	/// Drops the last length lightmaps of each kind; the start argument only gates whether anything
	/// happens, as in LightMapGlobalSwitcher.
	/// </summary>
	public void RemoveLightMaps(int start, int length)
	{
		if (start <= nightLightmapColor.Length)
		{
			// For example, removing 2 from 5 keeps the first 3. A negative count passed to Take
			// yields an empty array rather than an exception.
			nightLightmapColor = nightLightmapColor.Take(nightLightmapColor.Length - length).ToArray();
			afternoon_LightmapColor = afternoon_LightmapColor.Take(afternoon_LightmapColor.Length - length).ToArray();
			sunrise_LightmapColor = sunrise_LightmapColor.Take(sunrise_LightmapColor.Length - length).ToArray();
			// All renderers are refreshed from index 0, so trimmed positions get null lightmaps;
			// the global lightmap textures are then cleared.
			lightMapStartIndex = 0;
			SetAdditionalLightmaps();
			Shader.SetGlobalTexture(_NightLM_ID, null);
			Shader.SetGlobalTexture(_AfternoonLM_ID, null);
			Shader.SetGlobalTexture(_SunriseLM_ID, null);
		}
	}

	/// <summary>
	/// An additive scene shows the phase the cycle is in.
	/// </summary>
	private void Start_Additive()
	{
		currentTransitionState = DayNightManagerHD.GetState();
		UpdatePlayMode();
	}

	private void OnDestroy()
	{
		// Destroying any switcher during play, additive or not, puts the shared phase back to Day
		// without raising StateChanged.
		if (Application.isPlaying)
		{
			DayNightManagerHD.ResetState();
		}
	}
}
