/*
 * License states, where Invalid is zero, so a default value reads Invalid.
 */
namespace Brivitro.AccountLicense.Tools.LicenseState
{
    public enum LicenseStateEnum
    {
        Invalid = 0,
        Valid = 1,
        Extended = 2,
        Expired = 3,
    }
}
