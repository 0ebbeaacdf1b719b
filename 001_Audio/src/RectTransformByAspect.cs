using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake run in the editor too, so layouts update without entering play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class RectTransformByAspect : MonoBehaviour
{
    private List<RectTransformByAspectRatio> rectList;

    [SerializeField]
    public RectTransformByAspectRatio[] rectData;

    /// <summary>
    /// Last aspect ratio applied, kept so the layout can be compared against a later one.
    /// </summary>
    private float lastAspectRatio;

    private Camera _cam;

    public Camera cam{
        get {
            return null;
        }
    }

    private void Awake(){}

    public void SetApproximatedAspectConfig(){}

    public void SetupAspecRatioConfig(float aspect){}

    float GetMostApproximatedAspectConfigured(){ return 0; }

    public RectTransformByAspectRatio GetConfigurationByAspect(float aspect){ return default(RectTransformByAspectRatio);}

    private void SaveCfg(RectTransformByAspectRatio cfg){}

    public void DeleteData(){}
    

    public RectTransform GetRectTransform(){ return null; }
    
    
}
