/// <summary>
/// Purchase flag that gates the entry toast's repeated entry; nothing in this game sets it.
/// </summary>
public static class UnlockCar
{
	public static bool BuyP82;
}
