/*
 * Collects the distinct modules granted by a set of licences. Modules are returned only when the
 * combined state is valid or extended, so a per-licence state is never consulted. The licence
 * modules are flattened, skipping null licences and null module lists, and then converted to DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.AccountLicense.Models;
using Brivitro.LicenseShared.Licenses.Models;

namespace Brivitro.AccountLicense.Tools;

public static class LicenseModulesPicker
{
    public static IList<LicenseModuleDTO> GetModules(LicenseInfoWithState licenseInfo)
    {
        List<LicenseModuleDTO> result = new();
        if (licenseInfo == null || licenseInfo.Licenses == null || !licenseInfo.Licenses.Any()
                                 || !HasAccessToModules(licenseInfo)) return result;

        var moduleResult = licenseInfo.Licenses?.Where(x => x?.Modules != null).SelectMany(x => x.Modules)
            .ToList(); //Module List

        if (moduleResult != null && !moduleResult.Any()) return result;

        // DistinctBy keeps the first entry for each module name, so the licence order supplied by
        // the caller decides which functionality value survives a duplicate.
        result = moduleResult?.Select(x => new LicenseModuleDTO(x)).DistinctBy(x => x.Module).ToList();

        return result;
    }

    private static bool HasAccessToModules(LicenseInfoWithState licenseInfo)
    {
        return licenseInfo != null && licenseInfo.LicenseState != null &&
               (licenseInfo.LicenseState.IsValid() || licenseInfo.LicenseState.IsExtended());
    }
}
