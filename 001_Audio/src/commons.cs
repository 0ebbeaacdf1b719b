/// <summary>
/// Values shared by the maps: the height the sky starts at, in metres (none of this game's maps
/// sets one).
/// </summary>
public static class commons
{
	public static int skyHeight;
}
