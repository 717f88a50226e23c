/*
 * Restricts the shared database write operations to rows of the Database class; the constructor is
 * the only place this class sets ObjectClass.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
public class DatabasesWriteService : BaseDatabasesWriteService, IDatabasesWriteService
{
    public DatabasesWriteService(RepositoryDbContext repositoryContext, IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService, BaseNameWriteService baseNameWriteService)
        : base(repositoryContext, followingDatabaseObjectWriteService, baseNameWriteService)
    {
        // Must be set before any update, because the base class filters every lookup and builds
        // its error messages with this value.
        ObjectClass = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database);
    }
}
