/*
 * Pairs the chosen file licences with the single state computed for them.
 */
using System.Collections.Generic;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Models;

public record LicenseInfoWithState(IEnumerable<FileLicenseModel> Licenses, LicenseStateDTO LicenseState);
