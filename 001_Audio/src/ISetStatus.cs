/// <summary>
/// Something under a crashable group that takes the group's crash (a group in a group).
/// </summary>
public interface ISetStatus
{
	void SetCrashed();
}
