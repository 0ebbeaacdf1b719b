/// <summary>
/// How a car's currency price is worked out: the row's price, or that price grown with each car
/// unlocked.
/// </summary>
public enum CarPriceType
{
	FIXED,
	CUSTOM
}
