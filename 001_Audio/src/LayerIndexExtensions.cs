/// <summary>
/// Layer masks as plain ints.
/// </summary>
public static class LayerIndexExtensions
{
	/// <summary>
	/// Index of the lowest layer set in the mask; -1 for an empty mask.
	/// </summary>
	public static int GetFirstLayerIndex(this int mask)
	{
		for (int i = 0; i < 32; i++)
		{
			if ((mask & (1 << i)) != 0)
			{
				return i;
			}
		}
		return -1;
	}
}
