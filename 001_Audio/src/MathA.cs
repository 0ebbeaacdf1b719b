/// <summary>
/// Values kept by adding into them: adding 0 reads the total.
/// </summary>
public static class MathA
{
	/// <summary>
	/// Whole steps move from the low part to the high part, so small additions to a large total
	/// are not lost to float precision.
	/// </summary>
	private const float HIGH_VALUE_STEP = 1000f;

	public static float AddToHighValueFloat(ref float low, ref float high, float add)
	{
		low += add;
		float steps = (float)System.Math.Truncate(low / HIGH_VALUE_STEP) * HIGH_VALUE_STEP;
		high += steps;
		low -= steps;
		return high + low;
	}

	public static float AddToHighValueFloat(ref float value, float add)
	{
		value += add;
		return value;
	}
}
