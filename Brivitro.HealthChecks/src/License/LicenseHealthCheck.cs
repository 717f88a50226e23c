/*
 * Reports the license as healthy when the account license service returns a license and as
 * unhealthy otherwise. Each outcome builds a LicenseHealthCheckData from a LicenseErrors entry and
 * attaches its dictionary as the result data.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Brivitro.HealthChecks.Checks.License;

public class LicenseHealthCheck : IHealthCheck
{
    private readonly IAccountLicensesService _accountLicensesService;

    public LicenseHealthCheck(IAccountLicensesService accountLicensesService)
    {
        _accountLicensesService = accountLicensesService;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var license = await _accountLicensesService.GetLicenseAsync(cancellationToken);

            // A null license yields NO_LICENSE with its description copied into error, which keeps
            // it apart from LICENSE_CHECK_FAILED in the catch.
            if (license is null)
            {
                var noLicenseData = new LicenseHealthCheckData
                {
                    Status = LicenseErrors.noLicense.Code,
                    Error = LicenseErrors.noLicense.Description
                };

                return HealthCheckResult.Unhealthy(LicenseErrors.noLicense.Description,
                    data: noLicenseData.ToDictionary());
            }

            var data = new LicenseHealthCheckData
            {
                Status = LicenseErrors.licenseValid.Code
            };

            return HealthCheckResult.Healthy(LicenseErrors.licenseValid.Description, data: data.ToDictionary());
        }
        catch (Exception ex)
        {
            // Any exception from the service becomes an unhealthy result, including an
            // OperationCanceledException raised by the token; its message goes into error and the
            // exception itself is attached as well.
            var data = new LicenseHealthCheckData
            {
                Status = LicenseErrors.licenseCheckFailed.Code,
                Error = ex.Message
            };

            return HealthCheckResult.Unhealthy(LicenseErrors.licenseCheckFailed.Description, exception: ex,
                data: data.ToDictionary());
        }
    }
}
