namespace Optimousimize
{
    /// <summary>
    /// The profiles the debug HUD offers; Low, Medium and Full are the performance table's profiles
    /// 0, 1 and 2, Auto the frame-rate adjustment.
    /// </summary>
    public enum Profile
    {
        Auto,
        Low,
        Medium,
        Full,
        Customized,
        Snowflake
    }
}
