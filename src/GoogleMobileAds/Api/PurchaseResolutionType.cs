namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Purchase resolution type. Corresponds to the vales of purchase result
  /// sent by the ad request, in the values enumerated by
  /// IabHelper.BILLING_RESPONSE_RESULT_* constants.
  /// </summary>
  public enum PurchaseResolutionType
  {
    /// <summary>
    /// The purchase failed.
    /// </summary>
    Failure = 0,

    /// <summary>
    /// The purchase was successful.
    /// </summary>
    Success = 1,

    /// <summary>
    /// The purchase was cancelled by the user.
    /// </summary>
    Cancelled = 2,

    /// <summary>
    /// The product was invalid.
    /// </summary>
    InvalidProduct = 3
  }
}
