using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces;

/// <summary>
/// Implemented by DatabasesWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IDatabasesWriteService : IBaseDatabasesWriteService
{
}
