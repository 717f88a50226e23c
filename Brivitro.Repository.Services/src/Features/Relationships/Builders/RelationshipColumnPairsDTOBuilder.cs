/*
 * Turns relationship column rows into column-pair DTOs. The single-pair builder always copies ids,
 * position, status and metadata, and builds both column DTOs only when column joins are requested.
 * The collection builder first resolves each pair's columns, either from the relation's loaded
 * tables or from navigation properties already set. It then reuses one single-pair builder for
 * every row.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using static Brivitro.Repository.Services.JoinDefinitions.ColumnsJoinsEnum;
using static Brivitro.Repository.Services.JoinDefinitions.RelationshipsJoinsEnum;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Relationships.Builders
{
    public class RelationshipColumnPairsDTOBuilder
    {
        /// <summary>
        /// Replaced at the start of each Build, so a DTO already returned is not touched by later
        /// calls on the same instance.
        /// </summary>
        private RelationshipColumnPairsDTO result;
        private readonly ColumnDTOBuilderObsolete columnBuilder;
        private readonly MetadataJoinMethod metadataDTOBuilder;

        public RelationshipColumnPairsDTOBuilder()
        {
            columnBuilder = new ColumnDTOBuilderObsolete();
            metadataDTOBuilder = new MetadataJoinMethod();
        }

        /// <summary>
        /// The private steps write into result and return this, so they chain. Default runs first
        /// to fill the scalar fields.
        /// </summary>
        public RelationshipColumnPairsDTO Build(TablesRelationsColumns column, RelationshipsJoins[] join = null)
        {
            result = new RelationshipColumnPairsDTO();

            Default(column)
                .JoinMetadata(column)
                .JoinColumns(column, join);

            return result;
        }

        private RelationshipColumnPairsDTOBuilder Default(TablesRelationsColumns column)
        {
            result.Id = column.TableRelationColumnId;
            result.OrdinalPosition = column.OrdinalPosition;
            result.RelationshipId = column.TableRelationId;
            result.ForeignColumnId = column.ColumnFkId;
            result.PrimaryColumnId = column.ColumnPkId;
            result.Status = StatusService.GetStatus(column.Status);
            return this;
        }

        private RelationshipColumnPairsDTOBuilder JoinColumns(TablesRelationsColumns column, RelationshipsJoins[] join = null)
        {
            // Column DTOs are built only when this join is present. Otherwise ForeignColumn and
            // PrimaryColumn stay null.
            if (EnumTools.HasAnyItem(join, RelationshipsJoins.RelationshipColumnPairsColumns))
            {
                // Keeps only the joins that apply in the column-pair-columns context and recasts
                // them as column joins.
                var columnJoins = EnumTools.ConvertForContext<RelationshipsJoins, ColumnsJoins>(join, ObjectsJoins.RelationshipColumnPairsColumns);
               
                // ParentDatabaseObjectWithDatabase is appended to whatever the caller asked for,
                // so every pair column is built with that join.
                columnJoins = columnJoins.Append(ColumnsJoins.ParentDatabaseObjectWithDatabase).ToArray();
                // Both sides use the same join set. The second argument is passed as null for
                // each.
                result.ForeignColumn = columnBuilder.Build(column.ColumnFk, null, columnJoins);
                result.PrimaryColumn = columnBuilder.Build(column.ColumnPk, null, columnJoins);
            }

            return this;
        }

        private RelationshipColumnPairsDTOBuilder JoinMetadata(TablesRelationsColumns relation)
        {
            result.Metadata = metadataDTOBuilder.JoinMetadata(relation, ObjectsJoins.Metadata);

            return this;
        }
    }

    /// <summary>
    /// Builds every pair of a relation, or a given set of pairs, through one shared single-pair
    /// builder.
    /// </summary>
    public class RelationshipColumnPairsDTOCollectionBuilder
    {
        public System.Collections.Generic.IEnumerable<RelationshipColumnPairsDTO> Build(TablesRelations relation, RelationshipsJoins[] join = null)
        {
            // Returns null, not an empty list, when the join asks for neither pairs nor pair
            // columns, so callers must allow a null collection.
            if (EnumTools.HasAnyItem(join, RelationshipsJoins.RelationshipColumnPairs, RelationshipsJoins.RelationshipColumnPairsColumns) == false)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<RelationshipColumnPairsDTO>();
            var builder = new RelationshipColumnPairsDTOBuilder();

            // Each row's column ids are looked up among the columns loaded on the relation's FK
            // and PK tables.
            foreach (var column in relation.TablesRelationsColumns)
            {
                var foreignColumn = relation
                    .FkTable
                    .Columns
                    .FirstOrDefault(x => x.ColumnId == column.ColumnFkId);

                var primaryColumn = relation
                    .PkTable
                    .Columns
                    .FirstOrDefault(x => x.ColumnId == column.ColumnPkId);

                // A row is skipped silently if either column is missing from its table's loaded
                // columns, so the result can hold fewer items than the relation.
                if (foreignColumn != null && primaryColumn != null)
                {
                    // Sets the navigation properties on the entity itself, because JoinColumns
                    // reads ColumnFk and ColumnPk.
                    column.ColumnPk = primaryColumn;
                    column.ColumnFk = foreignColumn;

                    result.Add(builder.Build(column, join));
                }
            }

            return result;
        }

        /// <summary>
        /// This overload expects ColumnFk and ColumnPk to be loaded already. It does not check the
        /// join, so it returns a list, possibly empty, and never null.
        /// </summary>
        public System.Collections.Generic.IEnumerable<RelationshipColumnPairsDTO> Build(System.Collections.Generic.IEnumerable<TablesRelationsColumns> columnPairs, RelationshipsJoins[] join = null)
        {
            var result = new System.Collections.Generic.List<RelationshipColumnPairsDTO>();
            var builder = new RelationshipColumnPairsDTOBuilder();
            foreach (var column in columnPairs)
            {
                // Pairs without both navigation columns are dropped.
                if (column.ColumnFk != null && column.ColumnPk != null)
                {
                    result.Add(builder.Build(column, join));
                }
            }

            return result;
        }
    }
}
