/*
 * Assembles a RelationshipDTO from a TablesRelations entity through a chain of private steps. Each
 * step fills part of one shared result object and returns the builder. Default copies the
 * relation's own fields first; metadata, custom fields, plain description, both endpoint objects
 * and the column pairs are then joined. Each step receives the optional join list, which selects
 * extra detail. Build takes the column pairs from the relation, while BuildDatabaseRelationships
 * receives them as an argument and also uses them to fill each endpoint's column list.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.JoinDefinitions;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Relationships.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public class RelationshipDTOBuilder
    {
        /// <summary>
        /// Every step of one build writes into this object, and each public build call replaces it.
        /// Two overlapping builds on the same instance would therefore write into the same object.
        /// It is protected so that subclasses overriding the virtual builds can reach it.
        /// </summary>
        protected RelationshipDTO result;
        private readonly MetadataJoinMethod metadataDTOBuilder;
        private readonly CustomFieldJoinMethod customFieldsJoin;
        private readonly PlainDescriptionJoinMethod plainDescriptionJoin;
        private readonly TableViewParentJoinMethod parentJoin;
        private readonly RelationshipColumnPairsDTOCollectionBuilder relationshipColumnsBuilder;
        /// <summary>
        /// Builds each endpoint column from the pair columns, passing null as the second argument.
        /// </summary>
        private readonly ColumnDTOBuilderObsolete columnDTOBuilder;
        
        /// <summary>
        /// The builder creates its own collaborators rather than receiving them, so every builder
        /// holds separate instances.
        /// </summary>
        public RelationshipDTOBuilder()
        {
            this.metadataDTOBuilder = new MetadataJoinMethod();
            this.customFieldsJoin = new CustomFieldJoinMethod();
            this.plainDescriptionJoin = new PlainDescriptionJoinMethod();
            this.parentJoin = new TableViewParentJoinMethod();
            this.relationshipColumnsBuilder = new RelationshipColumnPairsDTOCollectionBuilder();
            this.columnDTOBuilder = new ColumnDTOBuilderObsolete();
        }

        /// <summary>
        /// Variant that receives the column pairs directly. It also fills both endpoint objects'
        /// Columns lists from their own side of each pair.
        /// </summary>
        public virtual RelationshipDTO BuildDatabaseRelationships(TablesRelations relation, 
            IEnumerable<TablesRelationsColumns> columnPairs,
            IEnumerable<CustomFields> definitions, 
            bool pkShowSchema, bool fkShowSchema,
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
        {
            // A fresh result must exist before Default runs, because every step writes into it.
            result = new RelationshipDTO();
            // The pairs given here feed both the endpoint column lists and RelationshipColumns.
            Default(relation)
                .JoinMetadata(relation, join)
                .JoinCustomFields(relation, definitions)
                .JoinDescriptionPlain(relation, join)
                .JoinPrimaryDatabaseObject(relation.PkTable, pkShowSchema, join, columnPairs)
                .JoinForeignDatabaseObject(relation.FkTable, fkShowSchema, join, columnPairs)
                .JoinColumnPairs(columnPairs, join);
            return result;
        }
        
        public virtual RelationshipDTO Build(TablesRelations relation,
            IEnumerable<CustomFields> definitions,
            bool pkShowSchema, bool fkShowSchema,
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
        {
            result = new RelationshipDTO();
            Default(relation)
                .JoinMetadata(relation, join)
                .JoinCustomFields(relation, definitions)
                .JoinDescriptionPlain(relation, join)
                .JoinPrimaryDatabaseObject(relation.PkTable, pkShowSchema, join)
                .JoinForeignDatabaseObject(relation.FkTable, fkShowSchema, join)
                .JoinColumnPairs(relation, join);
            return result;
        }

        private RelationshipDTOBuilder Default(TablesRelations relation)
        {
            result.Id = relation.TableRelationId;
            result.ForeignDatabaseObjectId = relation.FkTableId;
            // ObjectType is reached only through a cast to BaseDatabaseObject. If the endpoint
            // table is null or of another type, the class stays null; the same holds for the
            // primary side below.
            result.ForeignDatabaseObjectClass = (relation.FkTable as EntityFrameworkModel.Customization.BaseDatabaseObject)?.ObjectType;
            result.ForeignKeyCardinality = relation.FkType;
            result.PrimaryDatabaseObjectId = relation.PkTableId;
            result.PrimaryDatabaseObjectClass = (relation.PkTable as EntityFrameworkModel.Customization.BaseDatabaseObject)?.ObjectType;
            result.PrimaryKeyCardinality = relation.PkType;
            result.Name = relation.Name;
            result.Title = relation.Title;
            // Source and Status are translated through shared services rather than copied as raw
            // values.
            result.Source = SourceService.GetSource(relation.Source);
            result.IsDisabled = relation.Disabled;
            // DisplayName mirrors Name, not Title.
            result.DisplayName = relation.Name;
            result.UpdateRule = relation.UpdateRule;
            result.DeleteRule = relation.DeleteRule;
            result.Status = StatusService.GetStatus(relation.Status);
            return this;
        }
        
        private RelationshipDTOBuilder JoinColumnPairs(IEnumerable<TablesRelationsColumns> columns, RelationshipsJoinsEnum.RelationshipsJoins[] join = null) 
        {
            // Both JoinColumnPairs overloads write RelationshipColumns; the public entry point
            // decides which one runs.
            result.RelationshipColumns = relationshipColumnsBuilder.Build(columns, join);
            return this;
        }
        
        private RelationshipDTOBuilder JoinColumnPairs(TablesRelations relation, RelationshipsJoinsEnum.RelationshipsJoins[] join = null) 
        {
            result.RelationshipColumns = relationshipColumnsBuilder.Build(relation, join);
            return this;
        }

        private RelationshipDTOBuilder JoinMetadata(TablesRelations relation, 
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
        {
            // The join list is passed along so the metadata joiner can decide what to include.
            result.Metadata = metadataDTOBuilder.JoinMetadata<RelationshipsJoinsEnum.RelationshipsJoins>(relation, join);
            return this;
        }

        private RelationshipDTOBuilder JoinCustomFields(TablesRelations relation, 
            IEnumerable<CustomFields> definitions = null)
        {
            // Definitions may be null, because the parameter defaults to null; they are handed to
            // the joiner together with the relation.
            result.CustomFields = customFieldsJoin.JoinCustomFields(definitions, relation);
            return this;
        }
        
        private RelationshipDTOBuilder JoinDescriptionPlain(TablesRelations relation, 
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null)
        {
            result.Description = plainDescriptionJoin.JoinPlainDescription<RelationshipsJoinsEnum.RelationshipsJoins>(relation.Description, join);
            return this;
        }

        private RelationshipDTOBuilder JoinPrimaryDatabaseObject(Tables primaryDatabaseObject, 
            bool showSchema, 
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null, 
            IEnumerable<TablesRelationsColumns> tablesRelationsColumns = null)
        {
            // ToList copies the join array, so adding DescriptionPlain leaves the caller's array
            // unchanged for later steps. With a null join list nothing is added, and null is
            // passed on.
            var modifiedJoin = join?.ToList();
            modifiedJoin?.Add(RelationshipsJoinsEnum.RelationshipsJoins.DescriptionPlain);
            // Whenever a join list is given, the primary side also asks for the plain description;
            // its two trailing flags are passed in the opposite order from the foreign side.
            result.PrimaryDatabaseObject =
                parentJoin.JoinBaseDatabaseObject<RelationshipsJoinsEnum.RelationshipsJoins>(primaryDatabaseObject, showSchema, modifiedJoin?.ToArray(), false, true);
            
            // This runs after the endpoint is built, so it replaces whatever Columns that object
            // already holds.
            JoinDatabaseObjectColumns(result.PrimaryDatabaseObject, tablesRelationsColumns, x => x.ColumnPk);
            
            return this;
        }

        private RelationshipDTOBuilder JoinForeignDatabaseObject(Tables foreingDatabaseObject,
            bool showSchema,
            RelationshipsJoinsEnum.RelationshipsJoins[] join = null,
            IEnumerable<TablesRelationsColumns> tablesRelationsColumns = null)
        {
            // The foreign side uses the caller's join list unchanged.
            result.ForeignDatabaseObject =
                parentJoin.JoinBaseDatabaseObject<RelationshipsJoinsEnum.RelationshipsJoins>(foreingDatabaseObject, showSchema, join, true, false);
            
            JoinDatabaseObjectColumns(result.ForeignDatabaseObject, tablesRelationsColumns, x => x.ColumnFk);
            
            return this;
        }
        
        /// <summary>
        /// Shared by both endpoint steps; the selector picks which column of each pair belongs to
        /// the endpoint.
        /// </summary>
        private void JoinDatabaseObjectColumns(TablesEntityDTO databaseObject, IEnumerable<TablesRelationsColumns> tablesRelationsColumns,
            Func<TablesRelationsColumns, Columns> ownSide)
        {
            // Returns without changes when the endpoint could not be built.
            if (databaseObject == null)
            {
                return;
            }
            
            // Takes the endpoint's own column of each pair: ColumnPk for the primary side, ColumnFk
            // for the foreign side. With no pairs given, Columns becomes null.
            databaseObject.Columns = tablesRelationsColumns?.Select(ownSide).Select(column => columnDTOBuilder.Build(column, null)).ToList();
        }
    }
}
