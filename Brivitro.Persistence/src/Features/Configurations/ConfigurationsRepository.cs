/*
 * Reads and stages Configuration rows by their string key through the shared repository context.
 * The two readers return the first row whose Key matches, or null when none does. The add and
 * update methods only stage changes in the context, so nothing reaches the database until the
 * caller saves that same context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Configurations;

public class ConfigurationsRepository : IConfigurationsRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;
    /// <summary>
    /// Key of the configuration row that GetWorkflowSetConfigurationAsync reads.
    /// </summary>
    public const string WORKFLOW_SET = "WORKFLOW_SET";

    public ConfigurationsRepository(CustomRepositoryContext customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// The Key comparison runs in SQL; with several matching rows, the first one returned is used.
    /// </summary>
    public Task<Configuration> GetByKeyAsync(string key, CancellationToken cancellationToken = default) =>
        customRepositoryContext.Configuration
            .Where(configuration => configuration.Key.Equals(key))
            .FirstOrDefaultAsync(cancellationToken);

    /// <summary>
    /// Same query as GetByKeyAsync(WORKFLOW_SET).
    /// </summary>
    public Task<Configuration> GetWorkflowSetConfigurationAsync(CancellationToken cancellationToken = default) =>
        customRepositoryContext.Configuration
            .Where(config => config.Key.Equals(WORKFLOW_SET))
            .FirstOrDefaultAsync(cancellationToken);

    /// <summary>
    /// AddAsync only begins tracking the entity as Added; the caller must save the context for the
    /// insert to happen.
    /// </summary>
    public async Task AddConfigurationAsync(Configuration config, CancellationToken cancellationToken = default)
        => await customRepositoryContext.Configuration.AddAsync(config, cancellationToken);

    /// <summary>
    /// Update marks every property as modified, so the next save writes all columns from config,
    /// not only the changed ones.
    /// </summary>
    public void UpdateConfiguration(Configuration config) =>
        customRepositoryContext.Configuration.Update(config);
}
