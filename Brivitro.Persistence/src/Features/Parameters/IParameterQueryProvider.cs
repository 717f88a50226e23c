namespace Brivitro.Persistence.Features.Parameters;

/// <summary>
/// Query provider for parameters of programs and reports, filtered by the current user's documentation rights.
/// </summary>
internal interface IParameterQueryProvider : IQueryProvider<Brivitro.Repository.EntityFrameworkModel.Models.Parameters>
{
}
