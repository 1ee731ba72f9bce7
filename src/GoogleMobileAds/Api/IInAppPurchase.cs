namespace GoogleMobileAds.Api
{
    /// <summary>
    /// `InAppPurchaseHandler` is a handler designed for dealing with product purchase.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Callback from GoogleMobileAds to finish one order. Finish order is
        /// very critical after one order is successful. 
        /// </summary>
        /// <param name="result">Result represents one order.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Callback from GoogleMobileAds to check whether or
        /// not it should allow a purchase. Only if this method returns
        /// `true`, in-app purchase will continue.
        /// If this method returns false, in-app purchase will be cancelled.
        /// </summary>
        /// <param name="sku">The SKU of the product to be purchased.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The public key of current user.
        /// </summary>
        string AndroidPublicKey { get; }
    }


    /// <summary>
    /// `InAppPurchaseResult` represents order result from InAppPurchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product id associated with the purchase. This value is
        /// given by the developer at the time of purchase (i.e. "sku")
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// When GoogleMobileAds receives a callback OnInAppPurchaseFinished(),
        /// developer can call FinishPurchase() to tell GoogleMobileAds that
        /// this transaction can be marked complete and a Mediation Network can
        /// record this IAP for this Application.
        /// </summary>
        void FinishPurchase();
    }
}
