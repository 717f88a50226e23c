/*
 * Enumerates call-to-action kinds; an unset value defaults to zero, NoCTA.
 */
namespace ValbeRio.CTA
{
    public enum CTAType
    {
        NoCTA = 0,
        GetTrial = 1,
        GetUpgrade = 2
    }
}
