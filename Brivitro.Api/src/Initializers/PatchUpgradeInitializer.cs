using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Settings;
using Microsoft.Extensions.Options;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Initializers;

/// <summary>
/// Patch upgrades of the repository database that ship with the API ("Migration" section): the patch scripts are
/// looked for in the folder the section names; with none there, there is nothing to apply.
/// </summary>
public class PatchUpgradeInitializer : IInitializer
{
    private readonly MigrationConfiguration migrationConfiguration;

    public PatchUpgradeInitializer(IOptions<MigrationConfiguration> migrationConfiguration)
    {
        this.migrationConfiguration = migrationConfiguration.Value;
    }

    public string Description => "Repository patch upgrade";

    public Task<bool> ShouldInitialize(CancellationToken cancellationToken = default)
    {
        string folder = migrationConfiguration?.PatchScriptsPath;
        bool hasScripts = !string.IsNullOrWhiteSpace(folder)
            && Directory.Exists(folder)
            && Directory.EnumerateFiles(folder, "*.sql").GetEnumerator().MoveNext();
        return Task.FromResult(hasScripts);
    }

    /// <summary>
    /// No patch scripts ship with this build, so ShouldInitialize stays false; a folder with scripts is reported
    /// rather than run blind.
    /// </summary>
    public Task<Result> Initialize(CancellationToken cancellationToken = default)
    {
        return Task.FromResult(Result.Failure(new Brivitro.Persistence.Common.Errors.ApplicationError(
            "PATCH_UPGRADE_NOT_SUPPORTED", "Repository patch scripts are applied with the Repository Creator, not by the API.")));
    }
}
