/*
 * Feature-availability tiers; an unset value defaults to zero, which is ForAll.
 */
namespace ValbeRio.Licences
{
    public enum EnabledFeaturesEnum
    {
        ForAll = 0,
        ForPro = 1,
        ForLite = 2,
        ForProPlus = 3,
        ForEnterprise = 4,
        ForStandardOrPro = 5
    }
}
