/*
 * Grants access only when the licence module service reports that the configured functionality is
 * available. Otherwise it fails with a HAS_NOT_PERMISSIONS error that has an empty detail. The
 * request is ignored.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Common.MediatorAuthorizer.Validators;

public class LicenseValidator<TRequest>(FunctionalityEnum.Functionality functionality) : IPermissionValidator<TRequest>
{
    public async Task<Result> ValidateAsync(TRequest request, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Resolved on each call from the provider passed in, so it follows that provider's scope.
        var licenseService = serviceProvider.GetRequiredService<ILicenseModulesService>();

        var hasAccess = await licenseService.HasModule(functionality, cancellationToken);

        return hasAccess
            ? Result.Success()
            : Result.Failure(new ApplicationError("HAS_NOT_PERMISSIONS", string.Empty));
    }
}
