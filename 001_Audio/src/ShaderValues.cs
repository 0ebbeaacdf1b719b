/// <summary>
/// Limits shared with the scene shaders.
/// </summary>
public enum ShaderValues
{
    /// <summary>
    /// The most night lightmaps a LightMapGlobalSwitcher keeps at once.
    /// </summary>
    MAX_LIGHT_MAPS = 8
}
