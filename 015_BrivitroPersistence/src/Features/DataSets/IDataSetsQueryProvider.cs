using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataSets;

/// <summary>
/// Query provider for data sets (tables), filtered by the current user's documentation rights.
/// </summary>
internal interface IDataSetsQueryProvider : IQueryProvider<Tables>
{
}
