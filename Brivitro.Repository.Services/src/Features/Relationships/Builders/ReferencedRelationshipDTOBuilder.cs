/*
 * Builds a relationship DTO for a relation reached as a reference. Schema display flags come from
 * the relation's databases only when parent, foreign or primary database objects are joined.
 * Otherwise both flags are true.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using CustomField = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using static Brivitro.Repository.Services.JoinDefinitions.RelationshipsJoinsEnum;
using Brivitro.Application.Common.Tools;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;

namespace Brivitro.Repository.Services.Features.Relationships.Builders
{
    public class ReferencedRelationshipDTOBuilder
    {
        private readonly RelationshipDTOBuilder builder;

        public ReferencedRelationshipDTOBuilder()
        {
            builder = new RelationshipDTOBuilder();
        }

        public RelationshipDTO Build(TablesRelations relation,
            IEnumerable<CustomField> definitions, RelationshipsJoins[] join = null)
        {
            // The relationship joins are converted to object joins, so any request for the parent,
            // foreign or primary database object counts as a context request.
            var isContext = EnumTools.HasAnyItem(EnumTools.Convert<RelationshipsJoins, ObjectsJoins>(join), ObjectsJoins.ParentDatabaseObject, ObjectsJoins.ForeignDatabaseObject, ObjectsJoins.PrimaryDatabaseObject);

            // Without a context join, the foreign-side flag is fixed at true instead of being read
            // from the database.
            var showSchema = isContext ? ShowSchemaService.GetShowSchema(relation.FkTable.Database.ShowSchema, relation.FkTable.Database.ShowSchemaOverride) : true;
            // The primary side is resolved against the foreign-side flag; with no context join it
            // simply copies that flag.
            var contextShowSchema = isContext ? ShowSchemaService.GetContextShowSchema(relation.PkTable.Database.ShowSchema,relation.PkTable.Database.ShowSchemaOverride, showSchema) : showSchema;

            // Build receives contextShowSchema before showSchema, which is the reverse of the
            // order the values are computed in.
            return builder.Build(relation,definitions, contextShowSchema, showSchema, join);
        }
    }
}
