/*
 * Stores RectTransform layouts (anchors, position and size) keyed by aspect ratio and, on Awake,
 * applies the one whose aspect is nearest the camera's, in edit mode too. SetupAspecRatioConfig
 * captures the current rect and passes it to SaveCfg, which replaces any entry with the same
 * aspect. SetApproximatedAspectConfig finds the nearest saved aspect, then looks it up by exact
 * equality, which matches because that aspect was copied from rectData itself. lastAspectRatio
 * records the aspect last applied or saved.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class RectTransformByAspect : MonoBehaviour
{
    private List<RectTransformByAspectRatio> rectList;

    [SerializeField]
    public RectTransformByAspectRatio[] rectData;

    private float lastAspectRatio;

    private Camera _cam;

    public Camera cam{
        get {
            // Checked on every access, so a destroyed or missing main camera is looked up again
            // the next time.
            if (_cam == null)
            {
                _cam = Camera.main;
            }
            return _cam;
        }
    }

    private void Awake(){ SetApproximatedAspectConfig(); }

    /// <summary>
    /// Applies the saved layout whose aspect is nearest the camera's.
    /// </summary>
    public void SetApproximatedAspectConfig(){
        // Without saved layouts there is nothing to apply, and rectData[0] below needs at least
        // one.
        if (rectData == null || rectData.Length == 0)
        {
            return;
        }
        float aspect = GetMostApproximatedAspectConfigured();
        RectTransformByAspectRatio cfg = GetConfigurationByAspect(aspect);
        RectTransform rect = GetRectTransform();
        rect.anchorMin = cfg.anchorMin.ToVector2();
        rect.anchorMax = cfg.anchorMax.ToVector2();
        rect.anchoredPosition = cfg.anchoredPosition.ToVector2();
        rect.sizeDelta = cfg.sizeDelta.ToVector2();
        lastAspectRatio = aspect;
    }

    /// <summary>
    /// Saves the rect as it stands as the layout for this aspect (the editor's save button).
    /// </summary>
    public void SetupAspecRatioConfig(float aspect){
        RectTransform rect = GetRectTransform();
        RectTransformByAspectRatio cfg = new RectTransformByAspectRatio();
        cfg.aspect = aspect;
        cfg.anchoredPosition = ToSerializable(rect.anchoredPosition);
        cfg.anchorMax = ToSerializable(rect.anchorMax);
        cfg.anchorMin = ToSerializable(rect.anchorMin);
        cfg.sizeDelta = ToSerializable(rect.sizeDelta);
        SaveCfg(cfg);
        lastAspectRatio = aspect;
    }

    float GetMostApproximatedAspectConfigured(){
        // Without a camera the screen size gives the aspect; for example, 1920 by 1080 is about
        // 1.78, so saved aspects 1.33 and 1.78 pick 1.78.
        float current = cam != null ? cam.aspect : (float)Screen.width / Screen.height;
        float nearest = rectData[0].aspect;
        foreach (RectTransformByAspectRatio cfg in rectData)
        {
            // Strict less-than keeps the earlier entry on a tie.
            if (Mathf.Abs(cfg.aspect - current) < Mathf.Abs(nearest - current))
            {
                nearest = cfg.aspect;
            }
        }
        return nearest;
    }

    public RectTransformByAspectRatio GetConfigurationByAspect(float aspect){
        foreach (RectTransformByAspectRatio cfg in rectData)
        {
            if (cfg.aspect == aspect)
            {
                return cfg;
            }
        }
        return default(RectTransformByAspectRatio);
    }

    /// <summary>
    /// One layout per aspect: a save for an aspect already kept replaces it.
    /// </summary>
    private void SaveCfg(RectTransformByAspectRatio cfg){
        rectList = new List<RectTransformByAspectRatio>(rectData);
        int index = rectList.FindIndex(saved => saved.aspect == cfg.aspect);
        if (index >= 0)
        {
            rectList[index] = cfg;
        }
        else
        {
            rectList.Add(cfg);
        }
        // rectData becomes a new array in save order, and a replaced entry keeps its place.
        rectData = rectList.ToArray();
    }

    public void DeleteData(){
        rectList = new List<RectTransformByAspectRatio>();
        rectData = rectList.ToArray();
    }
    

    /// <summary>
    /// Null when the object has a plain Transform rather than a RectTransform.
    /// </summary>
    public RectTransform GetRectTransform(){ return transform as RectTransform; }

    private static Vector2Serializable ToSerializable(Vector2 value){
        Vector2Serializable serializable = new Vector2Serializable();
        serializable.x = value.x;
        serializable.y = value.y;
        return serializable;
    }
}
