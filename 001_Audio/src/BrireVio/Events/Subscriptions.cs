namespace BrireVio.Events
{
    /// <summary>
    /// The game's event channels.
    /// </summary>
    public static class Subscriptions
    {
        /// <summary>
        /// Raised when the interstitial being shown cannot be cancelled.
        /// </summary>
        public static readonly Channel NotCancellableAd = new Channel();

        /// <summary>
        /// Raised when a picked blueprint's logo has flown to the clipboard.
        /// </summary>
        public static readonly Channel BlueprintLogoFinishedFlyingToClipboard = new Channel();
    }
}
