/*
 * Builds a relationship model seen from the foreign-key side by working out two schema display
 * flags and passing them, with the relation, definitions and joins, to a shared
 * RelationshipDTOBuilder. When the join list names a database object join, the primary table's
 * database gives the base flag. The foreign table's database, together with that base, gives the
 * context flag. Otherwise both flags are true.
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
    /// <summary>
    /// Builds a relationship seen from the table holding the foreign key.
    /// </summary>
    public class ReferencingRelationshipDTOBuilder
    {
        private readonly RelationshipDTOBuilder builder;

        public ReferencingRelationshipDTOBuilder()
        {
            builder = new RelationshipDTOBuilder();
        }

        public RelationshipDTO Build(TablesRelations relation,
            IEnumerable<CustomField> definitions, RelationshipsJoins[] join = null)
        {
            // Joins are mapped to object joins before the check, and only the three database joins
            // count here.
            var isContext = EnumTools.HasAnyItem(EnumTools.Convert<RelationshipsJoins, ObjectsJoins>(join), ObjectsJoins.ParentDatabaseObject, ObjectsJoins.ForeignDatabaseObject, ObjectsJoins.PrimaryDatabaseObject);

            // Here the primary table's database sets the base display, the reverse of the
            // referenced builder.
            var showSchema = isContext ? ShowSchemaService.GetShowSchema(relation.PkTable.Database.ShowSchema, relation.PkTable.Database.ShowSchemaOverride) : true;
            // The base flag is passed in as the context, so the foreign side's result can depend
            // on the primary side's setting.
            var contextShowSchema = isContext ? ShowSchemaService.GetContextShowSchema(relation.FkTable.Database.ShowSchema,relation.FkTable.Database.ShowSchemaOverride, showSchema) : showSchema;

            // The base flag is passed before the context flag in this call.
            return builder.Build(relation, definitions, showSchema, contextShowSchema, join);
        }
    }
}
