/*
 * Extension methods that project TablesRelations entities into RelationshipDTO objects and narrow
 * relationship queries by database. Each projection creates a fresh builder per entity and passes
 * the custom field definitions and optional join flags on unchanged. The filter works on
 * IQueryable, so it only adds a condition that runs when the query is enumerated.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.Builders;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace Brivitro.Repository.Services.Features.Relationships.Extensions;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
public static class RelationshipDTOExtensions
{
    public static IEnumerable<RelationshipDTO> SelectReferencedDTO(this IEnumerable<TablesRelations> source,
        IEnumerable<CustomFields> customFieldsDefinitions,
        RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
    {
        // Select is lazy, so each builder runs only when the result is enumerated, and again on
        // each re-enumeration.
        return source.Select(x => new ReferencedRelationshipDTOBuilder().Build(x, customFieldsDefinitions, join));

    }
    public static IEnumerable<RelationshipDTO> SelectReferencingDTO(this IEnumerable<TablesRelations> source,
        IEnumerable<CustomFields> customFieldsDefinitions,
        RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
    {
        // Identical to the referenced projection apart from the builder type.
        return source.Select(x => new ReferencingRelationshipDTOBuilder().Build(x, customFieldsDefinitions, join));
    }
    public static RelationshipDTO SelectDTO(this TablesRelations source,
        IEnumerable<CustomFields> customFieldsDefinitions,
        RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
    {
        // A single entity is always built from the referenced side; no referencing overload exists
        // here.
        return new ReferencedRelationshipDTOBuilder().Build(source, customFieldsDefinitions, join);
    }
    public static IEnumerable<RelationshipDTO> SelectDatabaseRelationshipDTO(
        this IEnumerable<TablesRelations> source,
        IEnumerable<TablesRelationsColumns> columns,
        IEnumerable<CustomFields> customFieldsDefinitions,
        bool contextShowSchema = false,
        RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
    {
        // Each relation gets only the columns whose TableRelationId matches its own; a null
        // columns list reaches the builder as null, not as an empty sequence.
        return source.Select(x => new DatabaseRelationshipDTOBuilder().Build(x,
            columns?.Where(y => y.TableRelationId == x.TableRelationId),
            customFieldsDefinitions,
            contextShowSchema,
            join));

    }



    public static IQueryable<TablesRelations> SelectExternalRelationships(this IQueryable<TablesRelations> source, bool? showExternal)
    {
        try
        {
            // Both null and false fall through to the same-database filter.
            if (showExternal == true)
            {
                return source;
            }
            // Keeps only relations whose foreign-key and primary-key tables share a DatabaseId,
            // for example dropping one linking database 1 to database 2.
            return source.Where(x => x.FkTable.DatabaseId == x.PkTable.DatabaseId);
        }
        catch
        {
            return source;
        }
    }
}
