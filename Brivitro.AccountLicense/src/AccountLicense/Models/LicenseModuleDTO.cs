/*
 * Exposes one licensed module name with its functionality value.
 */
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.LicenseShared.Licenses.Models;

namespace Brivitro.AccountLicense.Models;

public record LicenseModuleDTO(string Module, FunctionalityEnum.Functionality FunctionalityValue)
{
    /// <summary>
    /// Builds the record from a ModuleDataResult by copying its Module and FunctionalityValue.
    /// </summary>
    public LicenseModuleDTO(ModuleDataResult moduleDataResult) : this(moduleDataResult.Module,
        moduleDataResult.FunctionalityValue)
    {
    }
}
