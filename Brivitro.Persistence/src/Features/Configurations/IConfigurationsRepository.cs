using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Configurations;

public interface IConfigurationsRepository
{
    /// <summary>
    /// Reads the configuration row that holds the workflow set.
    /// </summary>
    Task<Configuration> GetWorkflowSetConfigurationAsync(CancellationToken cancellationToken = default(CancellationToken));
    Task AddConfigurationAsync(Configuration config, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Only marks the row as changed; it is written on SaveChangesAsync.
    /// </summary>
    void UpdateConfiguration(Configuration config);
    /// <summary>
    /// Lookup by configuration key.
    /// </summary>
    Task<Configuration> GetByKeyAsync(string key, CancellationToken cancellationToken = default(CancellationToken));
}
