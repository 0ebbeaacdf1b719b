using UnityEngine;

public class AIM_LUT : MonoBehaviour
{
    private void Start()
    {
        OnPerformanceProfileChanged();
    }
    /// <summary>
    /// Gives the shaders the table and the vignette that the profile turns on; a turned-off one
    /// gets no texture, no intensity and a clear colour.
    /// </summary>
    private void SetupLUT()
    {
        Shader.SetGlobalTexture("_LUT", LUT_Enabled ? lutTexture : null);
        Shader.SetGlobalFloat("_LUT_Intensity", LUT_Enabled ? intenstiy : 0f);
        Shader.SetGlobalFloat("_Vignette_Surface", Vignette_Enabled ? surface : 0f);
        Shader.SetGlobalColor("_Vignette_Color", Vignette_Enabled ? vigColor : Color.clear);
    }
    private void OnEnable()
    {
        PerformanceManager.OnPerformanceProfileChanged += OnPerformanceProfileChanged;
    }
    private void OnDisable()
    {
        PerformanceManager.OnPerformanceProfileChanged -= OnPerformanceProfileChanged;
    }

    /// <summary>
    /// Reads the active profile's post-process flags; a profile without that module has both off.
    /// </summary>
    private void OnPerformanceProfileChanged()
    {
        PostProcessModule module = PerformanceManager.Instance.GetActualProfile() != null ? PerformanceManager.Instance.GetModule<PostProcessModule>() : null;
        LUT_Enabled = module != null && module.AIM_LUT_Enabled;
        Vignette_Enabled = module != null && module.AIM_Vignette_Enabled;
        SetupLUT();
    }

    [Header("LUT Settings")]
    public Texture2D lutTexture;
    private bool LUT_Enabled;
    /// <summary>
    /// The header marks 0.5 to 1 as the useful range, while the slider allows 0 to 1.
    /// </summary>
    [Header("[0.5 - 1]")]
    [Range(0, 1)] public float intenstiy;
    /// <summary>
    /// Slider limits the vignette surface to between 0.1 and 5.
    /// </summary>
    [Range(0.1f, 5)] public float surface;
    public Color vigColor;
    private bool Vignette_Enabled;
}
