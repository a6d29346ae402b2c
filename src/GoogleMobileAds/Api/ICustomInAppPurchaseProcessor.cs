namespace GoogleMobileAds.Api
{
  /// <summary>
  /// This represents a class that can handle purchasing with Google Play and
  /// other store services.
  /// A class implementing this interface is meant to be implemented from the
  /// Unity App if it is to do its own processing purchasing through Admob.
  /// </summary>
  public interface ICustomInAppPurchaseProcessor
  {
    /// <summary>
    /// Called when there is an in-app purchase triggered on the Google
    /// Play store (or an equivalent environment/server).
    /// </summary>
    /// <param name="purchase">Purchase.</param>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
  }
}
