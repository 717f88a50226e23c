/*
 * Generates, clears and detects keyword explorer data by running raw SQL commands and querying
 * three keyword tables. GenerateData runs the insert script and clears the shared
 * background-processing flag in its finally block. A flag set with Start before generation
 * therefore ends up cleared whether the script succeeds or fails. Timeouts for generation and
 * deletion come from configuration and are set on the context before each command.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Processing;

public class KeywordProcessingService(RepositoryDbContext repositoryContext, IOptions<KeywordExplorerConfiguration> keywordExplorerConfigurationOptions,
    IKeywordsBackgroundProcessing keywordsBackgroundProcessing, ILogger<KeywordProcessingService> logger)
    : IKeywordProcessingService
{
    private readonly KeywordExplorerConfiguration keywordExplorerConfiguration = keywordExplorerConfigurationOptions.Value;

    /// <summary>
    /// Exceptions are logged and not rethrown, so a caller awaiting this cannot tell success from
    /// failure except through the log.
    /// </summary>
    public async Task GenerateData()
    {
        try
        {
            await InsertData();
        }
        catch (Exception exception)
        {
            logger.LogError($"{exception}");
        }
        finally
        {
            keywordsBackgroundProcessing.Stop();
        }
    }

    public async Task Clear()
    {
        string clearCommand = KeywordProcessingQueryProviders.GetKeywordsClear();
        // The timeout is set on this context instance and stays in effect for any later command
        // run through the same context.
        repositoryContext.Database.SetCommandTimeout(keywordExplorerConfiguration.DeleteTimeoutInSeconds);
        await repositoryContext.Database.ExecuteSqlRawAsync(clearCommand);
    }

    /// <summary>
    /// Data exists if ObjectKeywords, ExplorerKeywords or ExplorerNames has any row. Each later
    /// table is queried only when the earlier ones were empty.
    /// </summary>
    public async Task<bool> Exists(CancellationToken cancellationToken = default)
    {
        bool hasValue = await repositoryContext.ObjectKeywords.AnyAsync(cancellationToken);
        if (!hasValue)
            hasValue = await repositoryContext.ExplorerKeywords.AnyAsync(cancellationToken);
        if (!hasValue)
            hasValue = await repositoryContext.ExplorerNames.AnyAsync(cancellationToken);

        if (hasValue)
            return true;
        return false;
    }

    private async Task InsertData()
    {
        var insertCommand = KeywordProcessingQueryProviders.GetKeywordsGenerateData();
        // Generation uses its own configured timeout, separate from the one used for clearing.
        repositoryContext.Database.SetCommandTimeout(keywordExplorerConfiguration.GenerationTimeoutInSeconds);
        await repositoryContext.Database.ExecuteSqlRawAsync(insertCommand);
    }
}
