namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IDatabaseObjectChangesService for reporting updates (reports and data sets), so each kind gets its own registration.
/// </summary>
public interface IReportingChangesService : IDatabaseObjectChangesService
{
}
