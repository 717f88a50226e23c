/*
 * Answers which licensed modules the account has, building on AccountLicensesService's
 * online-or-offline license lookup. GetLicense turns the license file into its state and module
 * list through LicensePicker and LicenseModulesPicker. HasModule checks that result for one
 * functionality, and each HasXxx method is a thin wrapper over it. No result is kept between
 * calls, so every check fetches and evaluates the license again. The workflows check also passes
 * its result to the workflow license setter under a semaphore before it consults the
 * installed-workflow cache.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;

namespace Brivitro.AccountLicense.Services;

public class LicenseModulesService : ILicenseModulesService
{
    private IAccountLicensesService accountLicensesService;
    private IWorkflowLicenseSetterService workflowLicenseSetterService;
    private IWorkflowInstalledMemoryCache workflowInstalledMemoryCache;
    private IWorkflowLicenseSetterSemaphore workflowLicenseSetterSemaphore;
    
    public LicenseModulesService(IAccountLicensesService accountLicensesService,
        IWorkflowLicenseSetterService workflowLicenseSetterService,
        IWorkflowInstalledMemoryCache workflowInstalledMemoryCache,
        IWorkflowLicenseSetterSemaphore workflowLicenseSetterSemaphore)
    {
        this.accountLicensesService = accountLicensesService;
        this.workflowLicenseSetterService = workflowLicenseSetterService;
        this.workflowInstalledMemoryCache = workflowInstalledMemoryCache;
        this.workflowLicenseSetterSemaphore = workflowLicenseSetterSemaphore;
    }

    public async Task<LicenseDTO> GetLicense(CancellationToken cancellationToken = default)
    {
        var licenseFileModel = await accountLicensesService.GetLicenseAsync(cancellationToken);
        // The model may be null here, when neither an online nor an offline license was found, and
        // it is passed on as is.
        var licenseWithState = LicensePicker.GetLicensesWithState(licenseFileModel);
        var modules = LicenseModulesPicker.GetModules(licenseWithState);
        // With no license file the account id falls back to 0.
        return new LicenseDTO(licenseFileModel?.AccountId ?? 0, modules, licenseWithState.LicenseState);
    }
    
    public async Task<bool> HasBusinessDomains(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.BusinessDomains, ct);
    }
    
    public Task<bool> HasAiAutoDocumentationModule(CancellationToken ct = default)
    {
        return HasModule(FunctionalityEnum.Functionality.AiAutoDocumentation, ct);
    }
    
    public async Task<bool> HasWorkflowsModule(CancellationToken ct = default)
    {
        var hasWorkflowLicense = await HasModule(FunctionalityEnum.Functionality.WorkflowsInstall, ct);

        // The setter gets the license result whether it is true or false, inside the delegate
        // handed to the semaphore service. That call is awaited before the cache is read.
        await workflowLicenseSetterSemaphore.ProcessSemaphore(async () =>
        {
            await workflowLicenseSetterService.InstallWorkflow(hasWorkflowLicense);
        });

        // Returns true only when the license includes WorkflowsInstall and the cache both holds a
        // value and that value is true; a missing cache entry counts as not installed.
        return hasWorkflowLicense && workflowInstalledMemoryCache.TryGetValue(out var isWorkflowInstalled) && isWorkflowInstalled;
    }

    public Task<bool> HasStewardHubModule(CancellationToken ct = default)
    {
        return HasModule(FunctionalityEnum.Functionality.StewardHub, ct);
    }

    public async Task<bool> HasPublicApiModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.PublicApi, ct);
    }

    public async Task<bool> HasReferenceDataModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.ReferenceData, ct);
    }
    
    public async Task<bool> HasReportCatalogModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.ReportCatalog, ct);
    }
    
    public async Task<bool> HasDataLineageModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.DataLineage, ct);
    }

    public async Task<bool> HasDataQualityModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.DataQuality, ct);
    }

    public async Task<bool> HasBadgesModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.Badges, ct);
    }

    public async Task<bool> HasDataProfilingModule(CancellationToken ct = default)
    {
        return await HasModule(FunctionalityEnum.Functionality.DataProfiling, ct);
    }

    /// <summary>
    /// An Expired state rejects every functionality regardless of modules; Valid, Extended or any
    /// other state goes on to the module search. A null Modules list yields false, since null ==
    /// true is false.
    /// </summary>
    public async Task<bool> HasModule(FunctionalityEnum.Functionality functionality, CancellationToken ct)
    {
        var licenseDTO = await GetLicense(ct);
        return !licenseDTO.LicenseState.IsExpired()
               && licenseDTO?.Modules?.Any(x => x.FunctionalityValue == functionality) == true;
    }
}
