/*
 * Declares entity-level table queries that return EF model Tables objects or lists rather than
 * DTOs, which matches the input type of ITablesEntityService.ProcessTables. Most single-id lookups
 * also take a SharedObjectTypeEnum.ObjectType, and the list queries take a database id.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
using BaseDatabaseObject = Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject;

public interface ITablesQueryService
{
    /// <summary>
    /// Returns BaseDatabaseObject, which the using alias fixes to the Customization namespace
    /// rather than Models.
    /// </summary>
    Task<BaseDatabaseObject> GetObjectWithDatabaseById(int objectId, CancellationToken ct = default);
    /// <summary>
    /// Besides the database id, object type and offset-limit filters, the caller passes the
    /// CustomFields definitions to use. The parameters argument here has no default.
    /// </summary>
    Task<IList<Brivitro.Repository.EntityFrameworkModel.Models.Tables>> GetObjectsByDatabaseId(int id, SharedObjectTypeEnum.ObjectType objectType,
        OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters, IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> definitions,
        CancellationToken ct = default);
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Tables> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
    Task<IList<Brivitro.Repository.EntityFrameworkModel.Models.Tables>> GetDiagramData(int databaseId, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters = null, CancellationToken ct = default);
    Task<IList<Brivitro.Repository.EntityFrameworkModel.Models.Tables>> GetObjectsWithDatabase(int databaseId, CancellationToken ct = default);
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Tables> GetOverviewData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Tables> GetPageData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
}
