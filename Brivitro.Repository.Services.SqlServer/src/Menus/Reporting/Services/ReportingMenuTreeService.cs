/*
 * Builds the reporting-catalog branch of the menu tree for the current user. Root nodes come from
 * reporting-class database records filtered by visibility and the user's global permission, sorted
 * by title, limited to supported subtypes and mapped to menu node DTOs. Lower levels are handed
 * off by object type to one of two node services, both built in the constructor over the same
 * context, current user and unit of work.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Reporting.Services;

internal class ReportingMenuTreeService : BaseDynamicTreeService,
                                                 IDynamicMenuTreeService
{
    private readonly IDynamicNodesService reportsNodeService;

    private readonly IDynamicNodesService tablesViewsNodeService;

    private readonly IUnitOfWork unitOfWork;

    public ReportingMenuTreeService(RepositoryDbContext repositoryContext,
                                     ICurrentUserService currentUserService,
                                     IUnitOfWork unitOfWork)
        : base(repositoryContext, "REPORTING", currentUserService)
    {
        // The base constructor has already run, so RepositoryContext and currentUserService are
        // set when the delegate services receive them.
        this.reportsNodeService = new ReportEntitiesService(this.RepositoryContext, this.currentUserService, unitOfWork);
        this.tablesViewsNodeService = new TableEntitiesTreeNodeService(this.RepositoryContext, this.currentUserService, unitOfWork);

        this.menuTreeType = MenuTreeType.Reporting;
        this.unitOfWork = unitOfWork;
    }

    public override async Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, CancellationToken cancellationToken = default)
    {
        // Read before the query because the visibility filter takes it as an argument.
        var globalPermission = await this.unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        // The Class column must equal the string form of the Reporting object type, so records of
        // other classes never reach the tree.
        var result = await this.RepositoryContext.Databases
            .Where(database => database.Class == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Reporting))
            .FilterReportingByVisibility(this.RepositoryContext,
                                         this.currentUserService, globalPermission, false)
            .Select(x => new TreeQueryModel
            {
                DatabaseId = x.DatabaseId,
                ObjectType = x.Class,
                Subtype = x.Type,
                Title = x.Title,
                ShowSchema = x.ShowSchema,
                ShowSchemaOverride = x.ShowSchemaOverride,
                HasEditPermission = fetchEditPermission
                                            ? this.RepositoryContext.CachePermissionsRepositoryFull.Any(y => y.UserId == this.currentUserService.Id && y.DocumentationEdit == 1) ||
                                              this.RepositoryContext.CachePermissionsDatabasesFull.Any(y => y.UserId == this.currentUserService.Id && y.ObjectId == x.DatabaseId && y.DocumentationEdit == 1)
                                            : null,
            })
            .OrderBy(x => x.Title)
            .ToListAsync(cancellationToken);

        // The subtype check runs in memory after ToListAsync, as a plain C# method call the
        // database cannot evaluate; Where keeps the title order from the query.
        return result.Where(x => DatabaseSupportFactoryShared.CheckIfTypeIsSupported(x.Subtype)).ToList().SelectMenuNodeDTO(MenuTreeType.Reporting).ToList();
    }

    protected override IDynamicNodesService GetNodesService(SharedObjectTypeEnum.ObjectType objectType)
    {
        // Table-like is tested first, so a type that is both table-like and report-like goes to
        // the tables and views service.
        if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
        {
            return this.tablesViewsNodeService;
        }

        if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
        {
            return this.reportsNodeService;
        }

        // Any type that is neither table-like nor report-like fails here rather than returning a
        // null service.
        throw new System.NotSupportedException("Unsupported report catalog object type.");
    }
}
