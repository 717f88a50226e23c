/*
 * Wraps a license state value with an optional disable time, and offers yes/no checks for the
 * Valid, Expired and Extended states.
 */
using Brivitro.AccountLicense.Tools;
using LicenseState = Brivitro.AccountLicense.Tools.LicenseState;

namespace Brivitro.AccountLicense.Models;

public class LicenseStateDTO
{
    public LicenseState.LicenseStateEnum State { get; private set; }
    public DateTime? DisabledOn { get; private set; }

    public LicenseStateDTO(LicenseState.LicenseStateEnum licenseState)
    {
        State = licenseState;
    }
    
    public LicenseStateDTO(LicenseState.LicenseStateEnum licenseState, DateTime dateTimeOffset)
    {
        State = licenseState;
        // DisabledOn is set only here; the one-argument constructor leaves it null. The time
        // passes through LicenseUnixTimeNormalizer, and only its DateTime part is kept.
        DisabledOn = LicenseUnixTimeNormalizer.Normalize(dateTimeOffset).DateTime;
    }
    
    public bool IsValid() =>State == LicenseState.LicenseStateEnum.Valid;
    
    public bool IsExpired() => State  == LicenseState.LicenseStateEnum.Expired;
    
    public bool IsExtended() => State == LicenseState.LicenseStateEnum.Extended;
}
