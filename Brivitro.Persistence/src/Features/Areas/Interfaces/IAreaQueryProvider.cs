namespace Brivitro.Persistence.Features.Areas.Interfaces;

/// <summary>
/// Query provider for areas, filtered by the current user's visibility or documentation edit rights.
/// </summary>
internal interface IAreaQueryProvider : IQueryProvider<Brivitro.Repository.EntityFrameworkModel.Models.Areas>
{
}
