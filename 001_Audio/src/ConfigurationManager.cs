/// <summary>
/// Holds the game's configuration switches as the scene sets them.
/// </summary>
public class ConfigurationManager : Singleton<ConfigurationManager>
{
	public ConfigurationData configurationData;
}
