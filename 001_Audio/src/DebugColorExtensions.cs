/*
 * Wraps log text in a rich-text colour tag, with Hex choosing the colour from the ColorPattern.
 */
using UnityEngine;

/// <summary>
/// Debug.ExtColor: log text inside the rich-text colour tag of a ColorPattern.
/// </summary>
public static class DebugColorExtensions
{
    /// <summary>
    /// Extension block: callers write Debug.ExtColor as if it were a static member of Debug.
    /// </summary>
    extension(Debug)
    {
        public static string ExtColor(string text, ColorPattern color)
        {
            return "<color=" + Hex(color) + ">" + text + "</color>";
        }
    }

    private static string Hex(ColorPattern color)
    {
        switch (color)
        {
            case ColorPattern._PastelGreen:
                return "#77DD77";
            case ColorPattern._DarkRed:
                return "#8B0000";
            case ColorPattern._Cadmiumgreen:
                return "#006B3C";
            // Sunflower and any value not listed above land here.
            default:
                return "#FFDA03";
        }
    }
}
