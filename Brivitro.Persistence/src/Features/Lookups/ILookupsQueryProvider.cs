namespace Brivitro.Persistence.Features.Lookups;

/// <summary>
/// Query provider for lookups, filtered by the current user's visibility or documentation edit rights.
/// </summary>
internal interface ILookupsQueryProvider : IQueryProvider<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>
{
}
