namespace FW_Tools
{
	/// <summary>
	/// Default texts of the radar labels, as the radar result rows show them.
	/// </summary>
	public static class Tools
	{
		public const string STR_DefaultRadarText = "RADAR";

		public const string STR_DefaultRadarUnit = "km/h";
	}
}
