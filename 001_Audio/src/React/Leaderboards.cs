namespace React
{
    /// <summary>
    /// Another game's general leaderboard ids.
    /// </summary>
    public static class Leaderboards
    {
        public const string GEN_LB_ARCADE = "GEN_LB_ARCADE";
    }
}
