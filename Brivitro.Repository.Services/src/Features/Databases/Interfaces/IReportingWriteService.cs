using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces;

/// <summary>
/// Implemented by ReportingWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IReportingWriteService : IBaseDatabasesWriteService
{
}
