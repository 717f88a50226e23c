/*
 * Resolves the SQL dialect from the request's database type, parses the script for result columns
 * and for tables, and returns the stored columns and data sets that match them. An unsupported
 * type fails before any parsing. Columns come from the columns repository through the unit of
 * work, and tables come from a separate data-set query sent through the mediator. Only the table
 * lookup can make the whole request fail. An empty column lookup still lets the tables be
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
using Brivitro.Application.Features.DataSets.Queries.GetAllDataSets.GetAllDataSetsByDocumentationEdit;
using Brivitro.Application.Features.Parser.Errors;
using Brivitro.Application.Features.Parser.Services.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Parsers.Domain;

namespace Brivitro.Application.Features.Parser.Queries.ParseScript;

public record ParseScriptQuery(string Script, int DatabaseId, string DatabaseType) : IQueryRequest<ParseScriptResponse>;

internal sealed class ParseScriptQueryHandler : IQueryRequestHandler<ParseScriptQuery, ParseScriptResponse>
{
    private readonly IMediator mediator;
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;
    private readonly ISqlScriptParser sqlScriptParser;

    public ParseScriptQueryHandler(IMediator mediator, IUnitOfWork unitOfWork, IMapper mapper, ISqlScriptParser sqlScriptParser)
    {
        this.mediator = mediator;
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
        this.sqlScriptParser = sqlScriptParser;
    }

    public async Task<Result<ParseScriptResponse>> Handle(ParseScriptQuery request, CancellationToken cancellationToken)
    {
        // Any dialect that cannot be resolved ends up as Unspecified, so this single check covers
        // both unknown type strings and types with no SQL dialect.
        var sqlLanguage = GetSqlLanguage(request);
        if (sqlLanguage == SqlLanguage.Unspecified)
        {
            return Result<ParseScriptResponse>.Failure(ParserErrors.notSupportedDatabaseLanguage);
        }

        var parsedColumnsAndTables = sqlScriptParser.ParseColumns(sqlLanguage, request.Script);
        // This lookup has no failure path: when nothing matches, or nothing was parsed, the
        // response simply carries no columns.
        var columns = await GetMatchingColumns(request.DatabaseId, parsedColumnsAndTables.ToList(), cancellationToken);

        var parsedTables = sqlScriptParser.ParseTables(sqlLanguage, request.Script);
        // Any error from the data-set query is passed straight back as the failure of this
        // request, and the already-loaded columns are discarded.
        var tablesResult = await GetMatchingTables(request.DatabaseId, parsedTables.ToList(), cancellationToken);
        if (tablesResult.IsFailure)
        {
            return Result<ParseScriptResponse>.Failure(tablesResult.Errors);
        }

        return Result.Success(new ParseScriptResponse
        {
            Tables = tablesResult.Value.Items,
            Columns = mapper.Map<IEnumerable<GetAllColumnsResponse>>(columns)
        });
    }
    
    /// <summary>
    /// Returns Unspecified in two cases: the type string cannot be converted to a known database
    /// type, or the database support for that type has a null SqlDialect.
    /// </summary>
    private static SqlLanguage GetSqlLanguage(ParseScriptQuery request)
    {
        var databaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.StringToType(request.DatabaseType);
        if (!databaseType.HasValue)
        {
            return SqlLanguage.Unspecified;
        }

        return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType, false).SqlDialect ?? SqlLanguage.Unspecified;
    }

    private async Task<IEnumerable<ColumnWithParentRaw>> GetMatchingColumns(
        int databaseId,
        IList<ColumnAndTableName> columnAndTableNames,
        CancellationToken cancellationToken)
    {
        if (!columnAndTableNames.Any())
        {
            return Array.Empty<ColumnWithParentRaw>();
        }

        // If any one pair lacks a column or table name, the whole result is empty rather than
        // filtered. For example, with three parsed columns of which one has a null TableName, no
        // columns are returned.
        if (columnAndTableNames.Any(names => string.IsNullOrEmpty(names.ColumnName) || string.IsNullOrEmpty(names.TableName)))
        {
            return Array.Empty<ColumnWithParentRaw>();
        }

        return await unitOfWork.ColumnsRepository.GetColumnsWithEditPermissionsByFiltersAsync(
            new GetColumnsWithEditPermissionsFilters
            {
                DatabaseId = databaseId,
                ColumnAndTableNames = columnAndTableNames
            }, cancellationToken);
    }

    private async Task<Result<CollectionResponse<SimpleAssetDTO>>> GetMatchingTables(
        int databaseId,
        IList<string> tableNames,
        CancellationToken cancellationToken)
    {
        if (tableNames.Count == 0)
        {
            return Result<CollectionResponse<SimpleAssetDTO>>.Success(new CollectionResponse<SimpleAssetDTO>(Array.Empty<SimpleAssetDTO>()));
        }
        
        // One name is used as is; several are joined into a parenthesised alternation. For
        // example, ["orders","users"] with databaseId 5 gives the Filters string
        // "dataSourceId==5,name==*(orders|users)".
        var tableNamesFilter = tableNames.Count == 1
            ? tableNames.First()
            : $"({string.Join("|", tableNames)})";
        
        var query = new GetAllDataSetsByDocumentationEditQuery
        {
            Filters = $"dataSourceId=={databaseId},name==*{tableNamesFilter}"
        };
        
        return await mediator.Send(query, cancellationToken);
    }
}
