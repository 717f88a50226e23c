/*
 * Composes a raw SQL query that lists linked objects for a domain or an area, optionally unioned
 * with the links of nested areas. Each branch left-joins glossary tables to add a term subtype
 * code, and the outer SELECT wraps the result as "links".
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Services
{
    internal static class LinksQueryProvider
    {
        public static string Get(int? domainId, int? areaId, IEnumerable<int> nestedAreaIds)
        {
            // The glossary joins match only rows whose object_type equals this string, so
            // term_subtype is NULL for non-term links.
            string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);

            // Direct domain links are marked as context containers and keep their own
            // is_important. The id is interpolated into the SQL text.
            string domainSubQuery = domainId.HasValue ? $@"SELECT 
                    dl.object_id, 
                    dl.object_type, 
                    gtt.code AS term_subtype, 
                    dl.is_important,
                    NULL AS is_child_important,
                    NULL AS area_link_id,
                    dl.domain_link_id,
                    CAST (1 AS BIT) AS is_context_container
                FROM domain_links dl 
		        LEFT JOIN glossary_terms gt ON gt.term_id = dl.object_id and '{termType}' = dl.object_type
		        LEFT JOIN glossary_term_types gtt ON gt.type_id = gtt.term_type_id WHERE dl.domain_id = {domainId.Value}" : string.Empty;
            string areaSubQuery = areaId.HasValue ? $@"SELECT 
                    al.object_id, 
                    al.object_type, 
                    gtt.code AS term_subtype, 
                    al.is_important,
                    NULL AS is_child_important,
                    al.area_link_id,
                    NULL AS domain_link_id,
                    CAST (1 AS BIT) AS is_context_container
                FROM area_links al 
		        LEFT JOIN glossary_terms gt ON gt.term_id = al.object_id and '{termType}' = al.object_type
		        LEFT JOIN glossary_term_types gtt ON gt.type_id = gtt.term_type_id WHERE al.area_id = {areaId}" : string.Empty;
            // Nested-area rows move is_important into is_child_important and have
            // is_context_container set to 0. Because of this, a link that also appears as a direct
            // link produces a separate row even after UNION.
            string areaNestedSubQuery = nestedAreaIds != null && nestedAreaIds.Any() ? $@" UNION SELECT 
                    al.object_id, 
                    al.object_type, 
                    gtt.code AS term_subtype, 
                    NULL AS is_important,
                    al.is_important AS is_child_important,
                    al.area_link_id,
                    NULL AS domain_link_id,
                    CAST (0 AS BIT) AS is_context_container
                FROM area_links al 
		        LEFT JOIN glossary_terms gt ON gt.term_id = al.object_id and '{termType}' = al.object_type
		        LEFT JOIN glossary_term_types gtt ON gt.type_id = gtt.term_type_id WHERE al.area_id IN ({string.Join(", ", nestedAreaIds)})" : null;

            // domainId takes precedence over areaId. For domain 5, area 2 and nested areas {7, 8},
            // the query returns links of domain 5 plus links of areas 7 and 8, and area 2 is
            // ignored.
            return $@"
                SELECT * FROM (
	                {(domainId.HasValue ? domainSubQuery : areaSubQuery)} 
	                {areaNestedSubQuery ?? string.Empty}
	            ) AS links";
        }
    }
}
