// Stand-in for the geo-IP plugin (IPLocationUtil: looks up the device's country from its IP).
// The game only holds one (ManagerAnalytics.ipLocation); no lookup is called yet.
public class IPLocationUtil
{
}
