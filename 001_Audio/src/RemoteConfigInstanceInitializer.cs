/// <summary>
/// Holds the remote-config defaults and data that RemoteConfig sets and reads; it must wake before
/// RemoteConfig.
/// </summary>
public class RemoteConfigInstanceInitializer : Singleton<RemoteConfigInstanceInitializer>
{
	public RemoteConfigDefaults remoteConfigDefaults;

	public RemoteConfigData remoteConfigData = new RemoteConfigData();
}
