using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Management;

/// <summary>
/// The stable versions recorded in the repository's version table (version.update.release), newest first, so that the
/// first one an application version can work with is the newest.
/// </summary>
public class RepositoryVersionProvider : IRepositoryVersionProvider
{
    private readonly RepositoryDbContext repositoryContext;

    public RepositoryVersionProvider(RepositoryDbContext repositoryContext)
    {
        this.repositoryContext = repositoryContext;
    }

    public IEnumerable<RepositoryVersion> ListRepositoryUpgradeVersions() => repositoryContext.Version
        .Where(x => x.Stable == true)
        .Select(x => new { x.Version1, x.Update, x.Release })
        .AsEnumerable()
        .Select(x => new RepositoryVersion(x.Version1, x.Update ?? 0, x.Release ?? 0))
        .OrderByDescending(x => x.Major).ThenByDescending(x => x.Minor).ThenByDescending(x => x.Build)
        .ToList();
}
