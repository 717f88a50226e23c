/*
 * Contract for reading the current license as a LicenseDTO and for asking whether single modules
 * are licensed. Each module check returns a bool, and each takes an optional cancellation token.
 * HasModule answers the same question for any FunctionalityEnum value.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.LicenseShared.Licenses.Enums;
namespace Brivitro.AccountLicense.Interfaces
{
    public interface ILicenseModulesService
    {
        Task<LicenseDTO> GetLicense(CancellationToken cancellationToken = default);
        Task<bool> HasBusinessDomains(CancellationToken ct = default);
        Task<bool> HasAiAutoDocumentationModule(CancellationToken ct = default);
        Task<bool> HasWorkflowsModule(CancellationToken ct = default);
        Task<bool> HasStewardHubModule(CancellationToken ct = default);
        Task<bool> HasPublicApiModule(CancellationToken ct = default);
        Task<bool> HasReferenceDataModule(CancellationToken ct = default);
        Task<bool> HasReportCatalogModule(CancellationToken ct = default);
        Task<bool> HasDataLineageModule(CancellationToken ct = default);
        Task<bool> HasDataQualityModule(CancellationToken ct = default);
        Task<bool> HasBadgesModule(CancellationToken ct = default);
        Task<bool> HasDataProfilingModule(CancellationToken ct = default);
        /// <summary>
        /// Unlike the named checks, this one needs an explicit cancellation token.
        /// </summary>
        Task<bool> HasModule(FunctionalityEnum.Functionality functionality, CancellationToken ct);
    }
}
