namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A completed purchase passed to ProcessCompletedInAppPurchase; handlers call FinishPurchase
    /// once the item has been granted.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        /// Calling this method indicates the developer has successfully handled the
        /// purchase and associated item of value. Only after it is called in the
        /// processing of the OnInAppPurchaseFinished event will the Mobile Ads SDK
        /// finish the transaction. If FinishPurchase() is not called from a purchase
        /// processing object, the Mobile Ads SDK will not attempt to finish the
        /// transaction or to check RepeatRequest.
        void FinishPurchase();
    }
}
