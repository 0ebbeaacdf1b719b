/// <summary>
/// The ads data the remote config ended with, as reported to analytics.
/// </summary>
public class RemoteConfigDAO
{
	public AdsData adsData;

	public RemoteConfigDAO(AdsData adsData)
	{
		this.adsData = adsData;
	}
}
