using UnityEngine;

public class AIM_LUT : MonoBehaviour
{
    private void Start()
    {
    }
    private void SetupLUT()
    {
    }
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    private void OnPerformanceProfileChanged()
    {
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
