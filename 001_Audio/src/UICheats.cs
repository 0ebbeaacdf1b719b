/// <summary>
/// The cheats screen.
/// </summary>
public class UICheats : Panel
{
}
