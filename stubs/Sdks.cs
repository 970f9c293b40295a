// Stand in for the ad SDKs the scripts import but never call: one empty type each, so the imports resolve.
namespace ChartboostSDK
{
    internal static class Chartboost
    {
    }
}

namespace UnityEngine.Advertisements
{
    internal static class Advertisement
    {
    }
}
