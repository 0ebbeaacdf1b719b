/// <summary>
/// Part of a crashable group that can be destroyed when the group crashes.
/// </summary>
public interface AIM_IDestroyable
{
	void DestroyObject();
}
