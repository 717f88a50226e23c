/*
 * Loads a user's permission rows and splits such lists into database-object permissions and
 * glossary permissions. GetPermissionsByUserId returns entities with their roles. The two other
 * methods work on such a list in memory: one groups non-glossary rows under the databases they
 * reference, the other keeps only glossary rows.
 */
using Brivitro.Repository.Services.Features.Permissions.Builders;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services
{
    using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;
    public class PermissionsService : SqlServer.Services.BaseService
    {
        private readonly IPermissionsQueryService permissionsQueryService;
        public PermissionsService(RepositoryDbContext repositoryContext, IPermissionsQueryService permissionsQueryService) : base(repositoryContext)
        {
            this.permissionsQueryService = permissionsQueryService;
        }

        public async Task<List<Permissions>> GetPermissionsByUserId(int id)
        {
            // Include loads each row's Role in the same query, so the Role used as a grouping key
            // in GetObjectPermissions is populated.
            return await permissionsQueryService.GetPermissionsWithGroups()
                .Include(x => x.Role)
                .FilterByUserId(id)
                .ToListAsync();
        }

        public async Task<IEnumerable<ObjectPermissionsDTO>> GetObjectPermissions(List<Permissions> data)
        {
            // Drops rows without a DatabaseId and glossary rows, then keeps the first row per
            // database, role, object type, group, user and user type to remove duplicates.
            var objectPermissions = data
                .Where(x => x.DatabaseId != null && PermissionObjectType.StringToType(x.ObjectType) != PermissionObjectType.PermissionObject.Glossary)
                .GroupBy(x => new { x.DatabaseId, x.Role, x.ObjectType, x.UserGroupId, x.UserId, x.UserType })
                .Select(x => x.First());
            var objectIds = objectPermissions.Select(x => x.DatabaseId);
            // One query loads every referenced database; an id with no matching database yields no
            // entry.
            var objects = await RepositoryContext.Databases.Where(x => objectIds.Contains(x.DatabaseId)).ToListAsync();

            var builder = new ObjectPermissionDTOBuilder();
            // The result is deferred, and each enumeration re-runs the filtering and grouping for
            // every database.
            return objects.Select(x => builder.Build(x, objectPermissions.Where(y => y.DatabaseId == x.DatabaseId)));
        }

        public IEnumerable<PermissionDTO> GetRepositoryPermissions(List<Permissions> data)
        {
            // Takes exactly the glossary rows that GetObjectPermissions leaves out, with or
            // without a DatabaseId.
            return data
                .Where(x => PermissionObjectType.StringToType(x.ObjectType) == PermissionObjectType.PermissionObject.Glossary)
                .Select(x => new PermissionDTO(x));
        }
    }
}
