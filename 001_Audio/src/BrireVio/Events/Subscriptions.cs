using System;
using System.Collections.Generic;

namespace BrireVio.Events
{
    /// <summary>
    /// The game's event channels, and channels of handlers kept by name.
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

        public static class Custom<T>
        {
            private static readonly Dictionary<string, Action<T>> channels = new Dictionary<string, Action<T>>();

            public static void Unsubscribe(string channel, Action<T> handler)
            {
                if (channels.TryGetValue(channel, out Action<T> handlers))
                {
                    channels[channel] = handlers - handler;
                }
            }
        }
    }
}
