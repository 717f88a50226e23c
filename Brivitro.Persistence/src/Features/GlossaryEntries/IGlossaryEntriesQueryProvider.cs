using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.GlossaryEntries;

/// <summary>
/// Query provider for glossary entries (terms), filtered by the current user's visibility or documentation edit rights.
/// </summary>
internal interface IGlossaryEntriesQueryProvider : IQueryProvider<GlossaryTerms>
{
}
