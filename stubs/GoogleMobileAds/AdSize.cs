// Stand-in for the ad library's AdSize, the banner size that IGoogleMobileAdsBannerClient names.
// Ad services are not rebuilt: it carries nothing.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
