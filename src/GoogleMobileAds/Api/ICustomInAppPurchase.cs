namespace GoogleMobileAds.Api
{
  /// <summary>
  /// <code>ICustomInAppPurchase</code> represents information about an in-game
  /// purchase and is passed in to an <code>ICustomInAppPurchaseProcessor</code>.
  /// A class implementing this interface is NOT meant to be implemented from
  /// the Unity App. It should be provided by the plugin system.
  /// </summary>
  public interface ICustomInAppPurchase
  {
    /// <summary>
    /// Gets the Product ID of the purchase.
    /// </summary>
    string ProductId { get; }

    /// <summary>
    /// Records the completion of the purchase.
    /// </summary>
    /// <param name="resolution">Resolution.</param>
    void RecordResolution(PurchaseResolutionType resolution);
  }
}
