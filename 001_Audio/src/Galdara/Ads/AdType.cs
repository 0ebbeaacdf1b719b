namespace Galdara.Ads
{
    /// <summary>
    /// The kinds of ad a service fetches and shows.
    /// </summary>
    public enum AdType
    {
        Interstitial,
        Video,
        Banner
    }
}
