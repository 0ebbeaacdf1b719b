using UnityEngine;

/// <summary>
/// Another game's single-leaderboard screen, with what the leaderboard button asks of it: the
/// board it showed last.
/// </summary>
public class UISingleLeaderBoardScreen : MonoBehaviour
{
    public static string lastKeyId;
}
