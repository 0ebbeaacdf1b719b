/// <summary>
/// The starter pack offer popup.
/// </summary>
public class UIStarterPack : Popup
{
}
