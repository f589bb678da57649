// Replacement for Rewarded_Ads_Video: the namespace Garage imports (nothing in it is called)
namespace Rewarded_Ads_Video.Scripts
{
    internal class RewardedAds { }
}
