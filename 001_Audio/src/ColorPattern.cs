/// <summary>
/// Colours that Debug.ExtColor wraps log text in.
/// </summary>
public enum ColorPattern
{
    _PastelGreen,
    _DarkRed,
    _Cadmiumgreen,
    Sunflower
}
