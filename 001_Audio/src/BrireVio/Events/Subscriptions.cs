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

        /// <summary>
        /// Raised when the player's total distance changes, which moves the garage's unlock progress.
        /// </summary>
        public static readonly Channel GarageUpdated = new Channel();

        /// <summary>
        /// Raised when a car is unlocked.
        /// </summary>
        public static readonly Channel CarUnlocked = new Channel();

        /// <summary>
        /// Raised when the texts are localized again.
        /// </summary>
        public static readonly Channel LanguageChanged = new Channel();

        /// <summary>
        /// Raised with the scene when the garage menu scene has loaded.
        /// </summary>
        public static readonly Channel<Scenes> GarageSceneLoadFinished = new Channel<Scenes>();

        /// <summary>
        /// Raised with the scene when the main menu scene has loaded.
        /// </summary>
        public static readonly Channel<Scenes> MainMenusSceneLoadFinished = new Channel<Scenes>();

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
