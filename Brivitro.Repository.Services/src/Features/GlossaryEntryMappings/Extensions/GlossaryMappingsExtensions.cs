/*
 * Orders glossary mappings by term type sort, optionally by type title, then by term title.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Extensions;

public static class GlossaryMappingsExtensions
{
    public static IQueryable<GlossaryMappings> OrderByTypes(this IQueryable<GlossaryMappings> source, bool collectByTypeTitle = true)
    {
        // With collectByTypeTitle false, terms of types that share one Sort value interleave by
        // term title instead of grouping by type.
        var result = source.OrderBy(x => x.Term.Type.Sort);

        if (collectByTypeTitle)
        {
            result = result.ThenBy(x => x.Term.Type.Title);
        }

        return result.ThenBy(x => x.Term.Title);
    }
}
