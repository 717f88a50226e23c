/*
 * Supplies menu tree data for table entities of one database. It applies the request's query
 * filters, a documentation view permission filter and, when asked, an additional edit permission
 * filter, all based on the current user's global permissions. One path counts the visible objects
 * per object type, and the other returns one page of nodes for a single object type. Both build a
 * query over the Tables set that runs in the database, so only the final projection and DTO
 * mapping touch memory.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Queries;
using Brivitro.Repository.Services.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.Extensions;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services
{
    public class TableEntitiesTreeNodeService : BaseTreeNodeService, IDynamicNodesService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public TableEntitiesTreeNodeService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService,
            IUnitOfWork unitOfWork) : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// No query runs unless Limit is greater than zero; in every other case an empty list is
        /// returned.
        /// </summary>
        public async Task<IEnumerable<MenuNodeDTO>> GetObjectNodes(OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> localLimitAndOffset, int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool filterByEditPermission, CancellationToken ct = default)
        {
            var result = new List<MenuNodeDTO>();
            if (localLimitAndOffset.Limit is > 0)
            {
                var objects = await GetChildrenObjects(databaseId, localLimitAndOffset, objectType, filterByEditPermission, ct);
                result.AddRange(objects);
            }

            return result;
        }

        protected override async Task<Dictionary<string, int>> GetObjectTypesData(int databaseId,
            OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
            bool filterByEditPermission, CancellationToken ct)
        {
            // The current user's global permissions are read again on every call and passed to
            // both permission filters.
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
            var tables = RepositoryContext.Tables.Where(x => x.DatabaseId == databaseId)
                .QueryFilters(parameters.Filter)
                .FilterByDocumentationView(RepositoryContext,
                    currentUserService, permissions);
            // The edit filter is stacked on the view filter, so only objects passing both remain.
            if (filterByEditPermission)
            {
                tables = tables.FilterByDocumentationEdit(RepositoryContext,
                    currentUserService, permissions);
            }

            // The database does the projection, grouping and counting. Each object type string
            // becomes one key with its row count, and a type with no visible rows has no key at
            // all.
            return await tables.Select(x => new
            {
                x.Id,
                x.ObjectType,
            })
            .GroupBy(x => x.ObjectType)
            .Select(x => new
            {
                ObjectType = x.Key,
                Count = x.Count()
            })
            .ToDictionaryAsync(x=> x.ObjectType, x=>x.Count, ct);
        }
        
        private async Task<IEnumerable<MenuNodeDTO>> GetChildrenObjects(int databaseId,
            OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, SharedObjectTypeEnum.ObjectType objectType,
            bool filterByEditPermission, CancellationToken ct)
        {
            // Permissions are loaded again here because this path is separate from the type
            // counting.
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
            var tables = RepositoryContext.Tables.QueryFilters(parameters.Filter)
                .Where(x => x.ObjectType.Equals(SharedObjectTypeEnum.TypeToString(objectType)) &&
                            x.DatabaseId == databaseId)
                .FilterByDocumentationView(RepositoryContext,
                    currentUserService, permissions);
            if (filterByEditPermission)
            {
                tables = tables.FilterByDocumentationEdit(RepositoryContext,
                    currentUserService, permissions);
            }

            // Ordering is applied before paging so that offset and limit step through a consistent
            // display-name order across calls.
            tables = tables.OrderByDisplayName();

            // Only the listed columns are fetched, including the database's schema-display
            // settings and title through the Database navigation. Id is taken from TableId rather
            // than the row's Id. SelectDTO runs after ToListAsync, so it works on the materialized
            // page in memory.
            return (await tables.Select(table => new TreeQueryModel()
            {
                DatabaseId = table.DatabaseId,
                ObjectType = table.ObjectType,
                Status = table.Status,
                Source = table.Source,
                Subtype = table.Subtype,
                Id = table.TableId,
                Name = table.Name,
                Title = table.Title,
                Schema = table.Schema,
                ShowSchema = table.Database.ShowSchema,
                ShowSchemaOverride = table.Database.ShowSchemaOverride,
                DatabaseTitle = table.Database.Title
            })
            .LimitAndOffset(parameters)
            .ToListAsync(ct))
            .SelectDTO();
        }
    }
}
