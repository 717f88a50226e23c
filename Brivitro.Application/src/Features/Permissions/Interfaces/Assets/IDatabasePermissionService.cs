/*
 * Extends object permissions for databases with a batch lookup of documentation-view permissions
 * over database ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

public interface IDatabasePermissionService : IObjectPermissionService
{
    Task<IEnumerable<IntResult>> GetObjectsDocumentationViewPermissionsAsync(IEnumerable<int> databaseIds);
}
