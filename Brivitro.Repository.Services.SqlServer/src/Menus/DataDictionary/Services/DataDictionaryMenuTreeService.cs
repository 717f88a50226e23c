/*
 * Builds the data dictionary menu tree. Its root nodes are the databases the current user may view
 * documentation for, and child nodes are handed to one of two node services chosen by object type.
 * The root query filters databases by class and by view permission, can add an edit flag, and then
 * drops database subtypes that the shared support factory does not support before mapping rows to
 * menu nodes. The constructor sets the tree type that the base class uses alongside the "DATABASE"
 * key.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DataDictionary.DTO;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
using Brivitro.Shared.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Shared.DatabasesSupport;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services
{
    public class DataDictionaryMenuTreeService : BaseDynamicTreeService, IDynamicMenuTreeService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDynamicNodesService tablesViewsNodeService;
        private readonly IDynamicNodesService proceduresFunctionsService;
        /// <summary>
        /// Computed once per instance; the root query compares it with each row's Class column.
        /// </summary>
        private readonly string databaseObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

        public DataDictionaryMenuTreeService(
            RepositoryDbContext repositoryContext,
            ICurrentUserService currentUserService,
            IUnitOfWork unitOfWork) : base(repositoryContext, "DATABASE", currentUserService)
        {
            // Both node services get the same context, user service and unit of work instances as
            // this tree.
            this.tablesViewsNodeService = new TableEntitiesTreeNodeService(repositoryContext, currentUserService, unitOfWork);
            this.proceduresFunctionsService = new ProcedureEntitiesNodeService(repositoryContext, currentUserService, unitOfWork);
            this.menuTreeType = MenuTreeType.DataDictionary;
            this.unitOfWork = unitOfWork;
        }

        public override async Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, CancellationToken cancellationToken = default)
        {
            // Global permissions are loaded first because the view filter below takes them as an
            // argument.
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            // The edit flag is true when the user has repository-wide documentation edit or an
            // edit row for this database. It is null rather than false when fetchEditPermission is
            // false.
            var databases = await RepositoryContext.Databases
                .Where(x => x.Class == this.databaseObjectType)
                .FilterDatabaseBySelfOrAnyChildrenDocumentationView(this.RepositoryContext, this.currentUserService, globalPermissions)
                .OrderBy(database => database.Title)
                .Select(x => new TreeQueryModel
                {
                    DatabaseId = x.DatabaseId,
                    ObjectType = x.Class,
                    Subtype = x.Type,
                    Title = x.Title,
                    ShowSchema = x.ShowSchema,
                    ShowSchemaOverride = x.ShowSchemaOverride,
                    HasEditPermission = fetchEditPermission ? RepositoryContext.CachePermissionsRepositoryFull.Any(y => y.UserId == currentUserService.Id && y.DocumentationEdit == 1) || RepositoryContext.CachePermissionsDatabasesFull.Any(y => y.UserId == currentUserService.Id && y.ObjectId == x.DatabaseId && y.DocumentationEdit == 1)
                        : null
                })
                .ToListAsync(cancellationToken);
            // The support check runs after materialisation. Unsupported subtypes are still read
            // from the database and only then removed, and the title order is kept.
            return databases.Where(x => DatabaseSupportFactoryShared.CheckIfTypeIsSupported(x.Subtype)).ToList().SelectMenuNodeDTO(MenuTreeType.DataDictionary).ToList();
        }

        /// <summary>
        /// Table-like types are checked first, so any type that passes both tests goes to the
        /// tables and views service. A type that passes neither test throws NotSupportedException.
        /// </summary>
        protected override IDynamicNodesService GetNodesService(SharedObjectTypeEnum.ObjectType objectType)
        {
            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                return this.tablesViewsNodeService;
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                return this.proceduresFunctionsService;
            }

            throw new NotSupportedException("Unsupported data dictionary object type.");
        }
    }
}
