/// <summary>
/// Timings shared by the on-screen signs.
/// </summary>
public static class CommonsObjEffects
{
	/// <summary>
	/// Seconds before a sign starts fading out.
	/// </summary>
	public const float DELAY_SIGN_FADE_OUT = 1f;
}
