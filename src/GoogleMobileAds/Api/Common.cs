using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// There are no explicit values, so Unknown is 0 and default(Gender) is Unknown. Reordering
        /// the members changes their numbers.
        /// </summary>
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// AdPosition enum represents the position of a Banner AdView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so an unset AdPosition is Top, which agrees with the default note. Any stored
        /// or passed integer depends on this member order.
        /// </summary>
        Top, // default
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    /// <summary>
    /// Handles in-app purchases offered through ads.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Calls when the user attempts to buy an in-app purchase product.
        /// </summary>
        /// <param name="result">The in-app purchase result object.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Query if the purchase is valid.
        /// </summary>
        /// <param name="sku">The in-app purchase product SKU.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Android public key assigned from the Google Play.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// The IInAppPurchaseResult interface handles the purchasing logic for
    /// in-app purchase products.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Performs the actual validation for the in-app purchase product.
        /// Make sure to call this to consume your in-app product.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier</value>
        string ProductId { get; }
    }
}
