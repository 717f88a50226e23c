/*
 * Builds the shared column-lineage query used by the per-category services. It reads an SQL script
 * embedded in this assembly and pastes the type lists for procedures, tables and reports into the
 * script's placeholder tokens. It also supplies a user parameter taken from the current user.
 * Subclasses pass both to FromSqlRaw and then filter the rows.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.ColumnLevel.Services;

public abstract class BaseColumnDataLineageQueryService : BaseService
{
    protected readonly ICurrentUserService currentUserService;

    /// <summary>
    /// Name of the embedded SQL script, looked up in the assembly that contains this class.
    /// </summary>
    private readonly string getByProcessorIdPath = "Resources.DataLineage.ColumnLevel.ColumnLevelDataLineage.sql";
    /// <summary>
    /// Each token is replaced as literal text, so it must appear in the script exactly as written,
    /// braces included.
    /// </summary>
    private const string PROCEDURE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}";
    private const string TABLE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}";
    private const string REPORT_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}";
    

    public BaseColumnDataLineageQueryService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    protected SqlParameter GetUserParameter()
    {
        // The script must refer to this parameter as user_id, and the value is read when the
        // method is called, not at construction.
        return new SqlParameter("user_id", currentUserService.Id);
    }

    protected string GetBaseQuery()
    {
        return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), getByProcessorIdPath)
            .Replace(PROCEDURE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable())
            .Replace(TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable())
            .Replace(REPORT_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable());
    }
}
