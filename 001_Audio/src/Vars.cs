/// <summary>
/// Remote-config flags read by their name.
/// </summary>
public enum Vars
{
	Not_Cancellable
}
