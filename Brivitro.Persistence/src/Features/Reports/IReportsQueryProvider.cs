namespace Brivitro.Persistence.Features.Reports;

/// <summary>
/// Query provider for reports, filtered by the current user's documentation rights.
/// </summary>
internal interface IReportsQueryProvider : IQueryProvider<Brivitro.Repository.EntityFrameworkModel.Models.Reports>
{
}
