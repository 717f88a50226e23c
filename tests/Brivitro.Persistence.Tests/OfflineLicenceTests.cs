/*
 * Builds the licence services on top of the persistence registrations and reads an offline licence
 * from the Configuration table. The licence is stored there as a base64 data URI. Its content is a
 * base64 JSON payload, a dot, and a base64 RSA signature of that payload. The tests check three
 * things: a payload signed with a freshly made key is refused, no stored licence gives an invalid
 * state with no modules, and LicensePicker derives extended and expired states from package end
 * dates.
 */
using System.Security.Cryptography;
using System.Text;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Services;
using Brivitro.AccountLicense.Tools;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.LicenseFile;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Features.AccountLicense;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.SharedExceptions;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xunit;

namespace Brivitro.Persistence.Tests;

/// <summary>
/// The licence the portal reads from the repository (Brivitro.AccountLicense on Brivitro.Persistence), registered as the API registers it.
/// </summary>
public class OfflineLicenceTests : IClassFixture<RepositoryDatabaseFixture>
{
    private readonly RepositoryDatabaseFixture database;

    public OfflineLicenceTests(RepositoryDatabaseFixture database) => this.database = database;

    /// <summary>
    /// Licence services are scoped, while the semaphore is a singleton shared by every scope of one
    /// provider. Each test builds its own provider and disposes it.
    /// </summary>
    private ServiceProvider Services()
    {
        var services = PersistenceServices.For(database);
        services.AddScoped<ILicensesRepository, LicensesRepository>();
        services.AddScoped<ILicenseFileReader, LicenseFileReader>();
        services.AddScoped<IOfflineLicensesService, OfflineLicensesService>();
        services.AddScoped<IOnlineLicensesService, OnlineLicensesService>();
        services.AddScoped<IAccountLicensesService, AccountLicensesService>();
        services.AddScoped<ILicenseModulesService, LicenseModulesService>();
        services.AddScoped<IWorkflowLicenseSetterService, WorkflowLicenseSetterService>();
        services.AddSingleton<IWorkflowLicenseSetterSemaphore, WorkflowLicenseSetterSemaphore>();
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Clears all configuration rows first so each test sees only its own licence; null leaves no
    /// licence stored.
    /// </summary>
    private async Task StoreOfflineLicence(string content)
    {
        using var context = database.NewContext();
        context.Configuration.RemoveRange(context.Configuration);
        if (content != null)
        {
            // The value is a plain-text data URI whose base64 part is the UTF-8 bytes of the
            // content.
            context.Configuration.Add(new Configuration { Key = LicensesRepository.OFFLINE_LICENSE, Value = "data:text/plain;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(content)) });
        }
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// One package granting the DATA_QUALITY module to ten users, with start and end held as Unix
    /// seconds.
    /// </summary>
    private static FileLicenseModel Package(DateTimeOffset start, DateTimeOffset end) => new()
    {
        Package = "ENTERPRISE",
        PackageName = "Enterprise",
        Users = 10,
        SubscriptionStart = start.ToUnixTimeSeconds(),
        SubscriptionEnd = end.ToUnixTimeSeconds(),
        Modules = [new() { Module = "DATA_QUALITY" }]
    };

    [Fact]
    public async Task An_offline_licence_not_signed_with_the_embedded_key_is_refused()
    {
        // A well-formed licence granting data quality for a year, with a signature of another key.
        var now = DateTimeOffset.UtcNow;
        var licence = new LicenseFileModel
        {
            Type = "OFFLINE", AccountId = 42, AccountName = "Test", CreatedOn = now.ToUnixTimeSeconds(),
            Start = now.AddDays(-1).ToUnixTimeSeconds(), End = now.AddYears(1).ToUnixTimeSeconds(),
            Licenses = [Package(now.AddDays(-1), now.AddYears(1))]
        };
        // The signature covers the UTF-8 bytes of this base64 text, not the raw JSON.
        string payload = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(licence)));
        using var otherKey = RSA.Create(2048);
        // Signed with SHA-256 and PKCS#1 v1.5 padding by a key generated during the test.
        string signature = Convert.ToBase64String(otherKey.SignData(Encoding.UTF8.GetBytes(payload), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        await StoreOfflineLicence(payload + "." + signature);

        using var services = Services();
        using var scope = services.CreateScope();
        var modules = scope.ServiceProvider.GetRequiredService<ILicenseModulesService>();

        // Both the licence read and the module check are expected to throw on the bad signature
        // instead of falling back to an invalid state.
        await Assert.ThrowsAsync<BrivitroInvalidValueException>(() => modules.GetLicense());
        await Assert.ThrowsAsync<BrivitroInvalidValueException>(() => modules.HasDataQualityModule());
    }

    [Fact]
    public async Task Without_a_stored_licence_the_state_is_invalid_and_no_module_is_granted()
    {
        await StoreOfflineLicence(null);

        using var services = Services();
        using var scope = services.CreateScope();
        var modules = scope.ServiceProvider.GetRequiredService<ILicenseModulesService>();

        // Without a stored licence, GetLicense returns an object instead of throwing: state
        // Invalid, no modules and account id 0.
        var licence = await modules.GetLicense();
        Assert.Equal(LicenseStateEnum.Invalid, licence.LicenseState.State);
        Assert.Empty(licence.Modules);
        Assert.Equal(0, licence.AccountId);
        Assert.False(await modules.HasDataQualityModule());
    }

    [Fact]
    public void A_package_past_its_end_is_extended_for_fourteen_days_then_expired()
    {
        var now = DateTimeOffset.UtcNow;

        var extended = LicensePicker.GetLicensesWithState(new LicenseFileModel { Licenses = [Package(now.AddYears(-1), now.AddDays(-3))] });
        // Example: a package ending on day D stays extended through D+14, and DisabledOn is the
        // date of D+15. With D three days ago, that is twelve days from now.
        Assert.True(extended.LicenseState.IsExtended());
        // Grace runs through the 14th day after the end; the licence is disabled from the start of the next day.
        Assert.Equal(now.AddDays(-3).AddDays(15).Date, extended.LicenseState.DisabledOn);
        // The extended licence still grants DataQuality, derived from the package's DATA_QUALITY
        // module.
        Assert.Equal([FunctionalityEnum.Functionality.DataQuality], LicenseModulesPicker.GetModules(extended).Select(m => m.FunctionalityValue));

        // An end thirty days ago is past the fourteen-day grace, so the licence is expired and
        // grants no modules.
        var expired = LicensePicker.GetLicensesWithState(new LicenseFileModel { Licenses = [Package(now.AddYears(-1), now.AddDays(-30))] });
        Assert.True(expired.LicenseState.IsExpired());
        Assert.Empty(LicenseModulesPicker.GetModules(expired));
    }
}
