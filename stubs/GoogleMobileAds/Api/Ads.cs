// Stand-ins for the ad plug-in's types that src/GoogleMobileAds names; ads are not rebuilt and
// nothing in the game calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
