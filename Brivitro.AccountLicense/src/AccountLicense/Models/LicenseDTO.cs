/*
 * Returns an account's licence modules together with its combined licence state.
 */
using System.Collections.Generic;

namespace Brivitro.AccountLicense.Models;

public record LicenseDTO(int AccountId, IList<LicenseModuleDTO> Modules, LicenseStateDTO LicenseState);
