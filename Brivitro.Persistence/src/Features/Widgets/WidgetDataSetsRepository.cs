/*
 * Runs a data set's SQL text with optional parameters on the repository connection and returns the
 * rows as a DataSetSourceOutput, cached per data set, user, source and parameters. GetWidgetData
 * builds the cache key, evicts that entry when asked, and hands GetDataInternal to the cache's
 * GetOrCreateAsync as the factory. GetDataInternal opens the context's connection, copies each
 * reader row and column into the output, closes the connection and stamps the output with the data
 * set's RefreshedAt.
 */
using Brivitro.Persistence.Features.Visualizations.Cache;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Widgets;

public sealed class WidgetDataSetsRepository : IWidgetDataSetsRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IDataTypeService dataTypeService;
    private readonly IWidgetDataSetMemoryCache widgetDataSetMemoryCache;
    private readonly IBaseCurrentUserService baseCurrentUserService;

    public WidgetDataSetsRepository(CustomRepositoryContext customRepositoryContext, IDataTypeService dataTypeService, IWidgetDataSetMemoryCache widgetDataSetMemoryCache, IBaseCurrentUserService baseCurrentUserService)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.dataTypeService = dataTypeService;
        this.widgetDataSetMemoryCache = widgetDataSetMemoryCache;
        this.baseCurrentUserService = baseCurrentUserService;
    }

    public async Task<DataSetSourceOutput> GetWidgetData(DashboardDataSetEntity dataSetEntity, IEnumerable<InputParameter>? parameters, string source, bool forceRefreshCache, CancellationToken cancellationToken = default)
    {
        // The key holds a hash of the source and the parameters beside dataset id and user id, so
        // calls that differ in them never share a cached result.
        var cacheParameter = widgetDataSetMemoryCache.GetCacheParameter(dataSetEntity.WidgetDataSetId, baseCurrentUserService.Id)
            + "-" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { source, parameters }))));

        // Only the entry for this exact key is removed; entries for other sources, parameters or
        // users stay cached.
        if (forceRefreshCache)
        {
            widgetDataSetMemoryCache.Remove(cacheParameter);
        }

        // The cancellation token reaches the query only through this closure, not through the
        // cache call.
        return await widgetDataSetMemoryCache.GetOrCreateAsync(cacheParameter, async () => await GetDataInternal(dataSetEntity, source, parameters, cancellationToken));
    }

    private async Task<DataSetSourceOutput> GetDataInternal(DashboardDataSetEntity dataSetEntity, string source, IEnumerable<InputParameter>? parameters, CancellationToken cancellationToken)
    {
        var dataSetSourceData = new DataSetSourceOutput(dataTypeService);

        // A value that is null or the literal text "null" is sent as DBNull.Value, so ("@id",
        // "null") sets @id to NULL; a null parameters list leaves parametersToSend null and adds
        // no parameters.
        var parametersToSend = parameters?.Select(p => new SqlParameter(p.Name, p.Value != null && !p.Value.Equals("null")
            ? p.Value
            : DBNull.Value)).ToArray();
        // The command is created on the context's own DbConnection, so it runs on the connection
        // opened below; the using disposes the command, not the connection.
        using var command = customRepositoryContext.Database.GetDbConnection()
            .CreateCommand();
        command.CommandText = source;
        if (parametersToSend != null)
        {
            command.Parameters.AddRange(parametersToSend);
        }

        // ADO.NET commands need an open connection, so it is opened explicitly before
        // ExecuteReaderAsync.
        await customRepositoryContext.Database.OpenConnectionAsync(cancellationToken);
        
        using (DbDataReader result = await command.ExecuteReaderAsync(cancellationToken))
        {
            while (await result.ReadAsync(cancellationToken))
            {
                // For every row, each field adds a column and a value to that new row, so 2 rows
                // of 3 fields call AddColumn six times; the column type is the CLR type name, such
                // as "Int32".
                dataSetSourceData.AddRow();

                for (int i = 0; i < result.FieldCount; i++)
                {
                    dataSetSourceData.AddColumn(result.GetName(i), result.GetFieldType(i).Name);
                    dataSetSourceData.AddLastRowProperty(result.GetName(i), result.GetValue(i));
                }
            }
        }

        // The reader is already disposed here, which ADO.NET requires before the connection is
        // closed.
        await customRepositoryContext.Database.CloseConnectionAsync();

        // The timestamp is the data set's RefreshedAt, not the time this query ran.
        dataSetSourceData.RefreshedAt = dataSetEntity.RefreshedAt;
        return dataSetSourceData;
    }
}
