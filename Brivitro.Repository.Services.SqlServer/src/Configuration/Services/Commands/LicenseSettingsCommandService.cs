/*
 * Saves either online license credentials or an offline license. Both public methods go through
 * one template: validate the input generally, run the mode-specific save, then clear the whole
 * cache storage. Each mode-specific save validates its own part of the input, updates the license
 * memory caches so the other mode's cached data is dropped, and then saves the mapped rows through
 * the shared routine. Every step writes a debug log line tagged with a per-instance GUID so the
 * lines of one service instance can be told apart.
 */
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.AccountLicense.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

public class LicenseSettingsCommandService : BaseSettingsCommandService, ILicenseCommandsService
{
    private IOfflineLicenseMemoryCache _offlineLicenseMemoryCache;
    private ILicenseCredentialsMemoryCache _licenseCredentialsMemoryCache;
    private IOnlineLicenseMemoryCache _onlineLicenseMemoryCache;
    private ICacheStorage _cacheStorage;
    private ILogger<LicenseSettingsCommandService> _logger;
    /// <summary>
    /// Created once per service instance in the constructor, and added to every log line to link
    /// the messages of one save.
    /// </summary>
    private readonly Guid debugGuid;

    public LicenseSettingsCommandService(RepositoryDbContext repositoryContext, IOfflineLicenseMemoryCache offlineLicenseMemoryCache,
        ILicenseCredentialsMemoryCache licenseCredentialsMemoryCache, IOnlineLicenseMemoryCache onlineLicenseMemoryCache,
        ICacheStorage cacheStorage, ILogger<LicenseSettingsCommandService> logger) : base(repositoryContext)
    {
        _offlineLicenseMemoryCache = offlineLicenseMemoryCache;
        _licenseCredentialsMemoryCache = licenseCredentialsMemoryCache;
        _onlineLicenseMemoryCache = onlineLicenseMemoryCache;
        _cacheStorage = cacheStorage;
        _logger = logger;
        debugGuid = Guid.NewGuid();
    }

    public async Task SaveOnlineLicenseAsync(LicenseSettingsDTO licenseSettingsDto)
    {
        await SaveLicenseAsync(licenseSettingsDto, SaveOnlineLicenseCredentials);
    }

    public async Task SaveOfflineLicenseAsync(LicenseSettingsDTO licenseSettingsDto)
    {
        await SaveLicenseAsync(licenseSettingsDto, SaveOfflineLicense);
    }

    /// <summary>
    /// The delegate carries the mode-specific work. General validation runs before it, and if
    /// validation throws, neither the save nor the cache clear takes place.
    /// </summary>
    private async Task SaveLicenseAsync(LicenseSettingsDTO licenseSettingsDto, Func<LicenseSettingsDTO, Task> saveLicenseFunc)
    {
        LogLicenseEvent("Validating license input");
        LicenseInputValidator.ValidateLicenses(licenseSettingsDto);

        LogLicenseEvent($"Start saving online or offline license");
        // If the delegate throws, ClearAll below is skipped.
        await saveLicenseFunc.Invoke(licenseSettingsDto);

        // The full cache storage is cleared only after the database save has completed.
        _cacheStorage.ClearAll();
        LogLicenseEvent($"Finish saving online or offline license");
    }

    private Task SaveOnlineLicenseCredentials(LicenseSettingsDTO licenseSettingsDto)
    {
        LogSaveOnlineLicenseCredentialsEvent("Saving online license credentials");
        // Only the credentials part of the DTO is validated and mapped on this path.
        LicenseInputValidator.ValidateOnlineLicense(licenseSettingsDto.LicenseCredentials);

        var licenseSettingsModelList = LicenseSettingsMapper.MapToModel(licenseSettingsDto.LicenseCredentials).ToList();
        // Only the first mapped row's Value is used as the cached credentials string; it is null
        // if the mapper returns no rows.
        var licenseSettingsCredentialsString = licenseSettingsModelList.FirstOrDefault()?.Value;

        LogSaveOnlineLicenseCredentialsEvent("Set online license credentials cache");
        _licenseCredentialsMemoryCache.Set(licenseSettingsCredentialsString);
        LogSaveOnlineLicenseCredentialsEvent("Clearing offline license cache");
        // The cached offline license is dropped so it no longer applies after switching to online
        // credentials. The online license cache itself is not touched here.
        _offlineLicenseMemoryCache.Remove();

        LogSaveOnlineLicenseCredentialsEvent("Saving settings");

        // No cancellation token is passed, so the shared routine uses its default.
        return SaveSettings(licenseSettingsModelList, LicenseSettingsMapper.LicenseSettingsFilter);
    }

    private Task SaveOfflineLicense(LicenseSettingsDTO licenseDto)
    {
        LogSaveOfflineLicenseEvent("Saving offline license");
        LicenseInputValidator.ValidateOfflineLicense(licenseDto);

        var licenseSettingsList = LicenseSettingsMapper.MapToModel(licenseDto).ToList();

        LogSaveOfflineLicenseEvent("Set offline licence cache");
        // The offline license is cached straight from the DTO. Both online caches are then
        // cleared, the reverse of the online path.
        _offlineLicenseMemoryCache.Set(licenseDto.License);
        LogSaveOfflineLicenseEvent("Clearing online license cache");
        _onlineLicenseMemoryCache.Remove();
        LogSaveOfflineLicenseEvent("Clearing online license credentials cache");
        _licenseCredentialsMemoryCache.Remove();

        LogSaveOfflineLicenseEvent("Saving settings");
        // Both modes use the same LicenseSettingsFilter, so saving one mode can delete stored rows
        // of the other that fall within that filter and are absent from the new rows.
        return SaveSettings(licenseSettingsList, LicenseSettingsMapper.LicenseSettingsFilter);
    }

    private void LogSaveOfflineLicenseEvent(string @event)
    {
        LogLicenseEvent(@event, nameof(SaveOfflineLicense));
    }

    private void LogSaveOnlineLicenseCredentialsEvent(string @event)
    {
        LogLicenseEvent(@event, nameof(SaveOnlineLicenseCredentials));
    }

    /// <summary>
    /// Produces messages such as "Saving settings. (SaveOfflineLicense)-" followed by the instance
    /// GUID. When no key is given, it defaults to "SaveLicense".
    /// </summary>
    private void LogLicenseEvent(string @event, string key = "SaveLicense")
    {
        _logger.LogDebug($"{@event}. ({key})-{debugGuid}");
    }
}
