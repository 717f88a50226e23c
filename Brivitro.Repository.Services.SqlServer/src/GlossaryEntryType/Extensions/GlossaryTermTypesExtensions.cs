/*
 * Defines one shared sort order: term types by Sort then ListName, and glossary terms by the same
 * keys taken from their type.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryType.Extensions
{
    internal static class GlossaryTermTypesExtensions
    {
        public static IQueryable<GlossaryTermTypes> Sort(this IQueryable<GlossaryTermTypes> query)
        {
            return query
                .OrderBy(gtt => gtt.Sort)
                .ThenBy(gtt => gtt.ListName);
        }

        /// <summary>
        /// No term-level key follows, so terms of the same type have no defined order among
        /// themselves.
        /// </summary>
        public static IQueryable<GlossaryTerms> Sort(this IQueryable<GlossaryTerms> query)
        {
            return query
                .OrderBy(gtt => gtt.Type.Sort)
                .ThenBy(gtt => gtt.Type.ListName);
        }
    }
}
