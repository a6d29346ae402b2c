namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Specifies where to place an ad in your app's layout.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Top.
		/// </summary>
		Top = 0,

		/// <summary>
		/// Bottom.
		/// </summary>
		Bottom,

		/// <summary>
		/// Top left.
		/// </summary>
		TopLeft,

		/// <summary>
		/// Top right.
		/// </summary>
		TopRight,

		/// <summary>
		/// Bottom left.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Bottom right.
		/// </summary>
		BottomRight,
	};
}
