using UnityEngine;

/// <summary>
/// Another game's career, with what the leaderboard button asks of it: whether the player is in a
/// career and which mode. Nothing in this game starts a career.
/// </summary>
public class CareerManager : Singleton<CareerManager>
{
    /// <summary>
    /// The career modes by index; the third is the arcade one.
    /// </summary>
    public static readonly int[] careerModes = { 0, 1, 2 };

    /// <summary>
    /// The mode played, none outside a career.
    /// </summary>
    public int? careerMode;

    public bool IsPlayerInCareer => careerMode.HasValue;
}
