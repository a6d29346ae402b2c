namespace GoogleMobileAds.Api
{
  /// <summary>
  /// <code>IDefaultInAppPurchaseProcessor</code> is an interface only used by
  /// internal Google plugins to process in-app purchases with code provided
  /// within the plugin.
  /// A class implementing this interface is NOT meant to be implemented from
  /// the Unity App. It should be provided by the plugin system.
  /// </summary>
  public interface IDefaultInAppPurchaseProcessor
  {
    /// <summary>
    /// Gets the Android public key that is used to process in-app billing
    /// payloads.
    /// </summary>
    /// <value>The android public key.</value>
    string AndroidPublicKey { get; }

    /// <summary>
    /// This method proccesses a purchase that was made from certain databases such as
    /// Google Play and provided by an <code>IInAppPurchaseResult</code> object. If
    /// an inventory purchase managed to be returned from the database or store, it
    /// will be processed here to ensure that it is a valid purchase.
    /// </summary>
    /// <param name="result">The result from a completed purchase.</param>
    void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

    /// <summary>
    /// Checks if the provided purchase, given by its SKU product id, is a valid
    /// product owned by the user.
    /// </summary>
    /// <returns><c>true</c>, if the purchase is valid, <c>false</c> otherwise.</returns>
    /// <param name="sku">Sku of the product purchased, usually the product ID.</param>
    bool IsValidPurchase(string sku);
  }
}
