/*
 * Builds the reference-data menu tree from lookups: the root nodes are the distinct databases that
 * own lookups, and the children are the lookups of one database. Both query methods get a base
 * lookup query from the lookup query service, using the editable variant when only editable items
 * are wanted. They then project it into tree query models. Root nodes can also carry an edit flag,
 * taken from the current user's global permissions or from cached per-database permissions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.ReferencesData;

public class ReferencesDataMenuTreeService : BaseMenuTreeService, IReferencesDataMenuTreeService, IInMemoryMenuTreeObjectService {
    private readonly ICurrentUserService currentUserService;
    private readonly ILookupQueryService  lookupQueryService;
    private readonly IUnitOfWork unitOfWork;

    public ReferencesDataMenuTreeService(RepositoryDbContext repositoryContext,  ICurrentUserService currentUserService, ILookupQueryService lookupQueryService, IUnitOfWork unitOfWork) : base(repositoryContext) {
        this.currentUserService = currentUserService;
        this.lookupQueryService = lookupQueryService;
        this.unitOfWork = unitOfWork;
    }

    public bool AddEmptyRootNodes => false;

    public MenuTreeType MenuTreeType => MenuTreeType.ReferencesData;
    /// <summary>
    /// Returns one entry per lookup whose DatabaseId equals rootObjectId, so a root node's id
    /// selects its children.
    /// </summary>
    public async Task<List<EntryTreeQueryModel>> GetChildObjects(int? rootObjectId, bool isLinkingTree, CancellationToken ct = default) {
        // A linking tree lists only lookups from the editable query.
        var query = isLinkingTree
            ? await lookupQueryService.GetBaseEditableLookupsQuery(lookup => lookup.DatabaseId == rootObjectId, ct)
            : await lookupQueryService.GetBaseLookupsQuery(lookup => lookup.DatabaseId == rootObjectId, ct);

        return await query
            .Select(lookup => new EntryTreeQueryModel {
                DatabaseId = lookup.DatabaseId,
                Id = lookup.LookupId,
                Name = lookup.Name,
                Title = lookup.Title,
                WorkflowStatusId = lookup.WorkflowStatusId
            })
            .ToListAsync(ct);
    }

    public async Task<IEnumerable<TreeQueryModel>> GetRootObjects(
        bool fetchEditPermission,
        bool fetchOnlyWithEditPermission,
        CancellationToken cancellationToken = default)
    {
        // Global permissions are loaded up front because the projection below reads
        // globalPerm.HasDocumentationEdit.
        var globalPerm = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        // No predicate is passed here, so roots come from the lookup query without a database
        // filter.
        var query = fetchOnlyWithEditPermission
            ? await lookupQueryService.GetBaseEditableLookupsQuery(null, cancellationToken)
            : await lookupQueryService.GetBaseLookupsQuery(null, cancellationToken);

        // Grouping by the Database navigation and keeping each key collapses many lookups into one
        // node per database, sorted by title.
        return await query
            .GroupBy(lookup => lookup.Database)
            .Select(gr => gr.Key)
            .Select(dataSource => new TreeQueryModel() {
                DatabaseId      = dataSource.DatabaseId,
                Title           = dataSource.Title,
                Subtype         = dataSource.Type,
                ObjectType      = dataSource.Class,
                HasEditPermission = fetchOnlyWithEditPermission
                    ? true
                    : fetchEditPermission
                        ? globalPerm.HasDocumentationEdit
                          || RepositoryContext.CachePermissionsDatabasesFull
                              .Any(permission => permission.UserId == currentUserService.Id 
                                                     && permission.ObjectId == dataSource.DatabaseId
                                                     && permission.DocumentationEdit == 1)
                        : null
            })
            .OrderBy(model => model.Title)
            .ToListAsync(cancellationToken);
    }
}
