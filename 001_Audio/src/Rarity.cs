/// <summary>
/// How rare a car is; a secret car's unlock rows stay hidden.
/// </summary>
public enum Rarity
{
	Common,
	Secret
}
