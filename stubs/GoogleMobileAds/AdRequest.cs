// Stand-in for the ad library's AdRequest, the request that the ad clients' LoadAd takes. Ad services
// are not rebuilt: it carries nothing.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
