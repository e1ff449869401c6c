/*
 * Three gender values, Unknown first, defined in the ads API namespace.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
