/*
 * Declares the callback shape and store interface used for Tizen purchases, plus a class that
 * implements the interface with empty method bodies, so calls to it return without effect.
 */
using System;
using System.Runtime.InteropServices;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Carries four strings from the native side; [In] marks each one as passed only into the
    /// callback.
    /// </summary>
    internal delegate void UnityNativePurchasingCallback(
        [In] string subject,
        [In] string payload,
        [In] string receipt,
        [In] string transactionId);

    /// <summary>
    /// Adds callback registration and a group setting to the members inherited from INativeStore.
    /// </summary>
    internal interface INativeTizenStore : INativeStore
    {
        void SetUnityPurchasingCallback(UnityNativePurchasingCallback callback);
        void SetGroupId(string group);
    }

    internal class TizenStoreBindings : INativeTizenStore
    {
        public void SetGroupId(string group)
        {}
        public void SetUnityPurchasingCallback(UnityNativePurchasingCallback callback)
        {}
        public void RetrieveProducts(string json)
        {}
        public void Purchase(string productJSON, string developerPayload)
        {}
        public void FinishTransaction(string productJSON, string transactionId)
        {}
    }
}
