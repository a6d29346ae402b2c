namespace GoogleMobileAds.Api
{
  /// <summary>
  /// <code>IInAppPurchaseResult</code> contains information about a completed purchase
  /// and is passed into an <code>IDefaultInAppPurchaseProcessor</code> implementation.
  /// A class implementing this interface is NOT meant to be implemented from
  /// the Unity App. It should be provided by the plugin system.
  /// </summary>
  public interface IInAppPurchaseResult
  {
    /// <summary>
    /// Gets the product identifier of the completed purchase.
    /// </summary>
    string ProductId { get; }

    /// <summary>
    /// Finishes processing the purchase. This must be done by the default processor otherwise
    /// we cannot decouple the proper completion of a purchase away from the ad. Failing to
    /// finish a purchase may result in the user being unable to complete future transactions
    /// regarding this product.
    /// </summary>
    void FinishPurchase();
  }
}
