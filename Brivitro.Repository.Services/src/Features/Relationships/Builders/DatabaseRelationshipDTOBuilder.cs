/*
 * Builds a relationship DTO for a relation as seen from a database. The schema display flag is
 * resolved separately for the foreign-key table's database and the primary-key table's database,
 * each combined with the caller's context flag. The result is handed to the shared
 * RelationshipDTOBuilder.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using CustomField = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using Brivitro.Application.Common.Tools;
using static Brivitro.Repository.Services.JoinDefinitions.RelationshipsJoinsEnum;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;

namespace Brivitro.Repository.Services.Features.Relationships.Builders
{
    public class DatabaseRelationshipDTOBuilder
    {
        /// <summary>
        /// Holds no per-call state here, so one instance can serve repeated Build calls.
        /// </summary>
        private readonly RelationshipDTOBuilder builder;

        public DatabaseRelationshipDTOBuilder()
        {
            builder = new RelationshipDTOBuilder();
        }

        /// <summary>
        /// Each side combines its own database's ShowSchema and ShowSchemaOverride with
        /// contextShowSchema.
        /// </summary>
        public RelationshipDTO Build(TablesRelations relation, IEnumerable<TablesRelationsColumns> columns,IEnumerable<CustomField> definitions, bool contextShowSchema, RelationshipsJoins[] join = null)
        {
            var fkContextShowSchema = ShowSchemaService.GetContextShowSchema(relation.FkTable.Database.ShowSchema,relation.FkTable.Database.ShowSchemaOverride, contextShowSchema);
            var pkContextShowSchema = ShowSchemaService.GetContextShowSchema(relation.PkTable.Database.ShowSchema,relation.PkTable.Database.ShowSchemaOverride, contextShowSchema);

            // BuildDatabaseRelationships takes the primary-key flag before the foreign-key flag,
            // the reverse of the order computed above.
            return builder.BuildDatabaseRelationships(relation,columns, definitions, pkContextShowSchema,fkContextShowSchema, join);
        }
    }
}
