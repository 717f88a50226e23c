/*
 * Adds column pairs to a tracked relationship entity and reconciles the pairs it already has,
 * changing only the entity's in-memory collection and never saving. CreateColumns appends new
 * FK/PK pairs. UpdateColumns overwrites the pairs whose ids match the update list and drops every
 * other existing pair. The caller owns the save and the transaction; the update flow calls
 * UpdateColumns first and then CreateColumns on the same input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services
{
    public class RelationshipColumnsWriteService : BaseService, IRelationshipColumnsWriteService
    {
        public RelationshipColumnsWriteService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        /// <summary>
        /// A null or empty list adds nothing. An update DTO with a positive RelationColumnID is
        /// skipped as an existing pair. The remaining entries are added only if both column ids are
        /// non-zero. Example: entries {id 5}, {id 0, fk 3, pk 7} and {id 0, fk 0, pk 7} add only
        /// the second one.
        /// </summary>
        public void CreateColumns<T>(BaseRelationshipWriteDTO<T> model, TablesRelations relationship) where T : RelationshipColumnCreateDTO
        {
            if (model.Columns == null || !model.Columns.Any())
            {
                return;
            }
            foreach (var column in model.Columns)
            {
                if (column is RelationshipColumnUpdateDTO updateColumn && updateColumn.RelationColumnID > 0)
                    continue;
                if (column.ColumnFkId != 0 && column.ColumnPkId != 0)
                {
                    relationship.TablesRelationsColumns.Add(CreateNewRelationshipColumn(relationship, column));
                }
            }
        }

        /// <summary>
        /// Example: existing pair ids 1, 2 and 3 with update ids 2 and 9 give this result: pair 2
        /// takes the new FK, PK and ordinal, and pairs 1 and 3 are removed. Id 9 is ignored here,
        /// and CreateColumns also skips it because its id is positive. The method does no
        /// asynchronous work and returns an already completed task.
        /// </summary>
        public Task UpdateColumns(RelationshipUpdateDTO updateModel, TablesRelations relationship)
        {
            // A null column list leaves the relationship's columns untouched.
            if (relationship == null || updateModel.Columns == null)
            {
                return Task.CompletedTask;
            }
            // This query is deferred; the ToArray on the next line evaluates it before the
            // collection is modified below.
            var currentColumnIds = relationship.TablesRelationsColumns.Select(column => column.TableRelationColumnId);
            var updateColumns = updateModel.Columns.Where(column => currentColumnIds.Contains(column.RelationColumnID)).ToArray();
            // Removals are gathered during the loop and applied after it, because removing from a
            // standard .NET collection while foreach enumerates it throws.
            var columnsToRemove = new List<TablesRelationsColumns>();
            foreach (var currentColumn in relationship.TablesRelationsColumns)
            {
                var relationshipColumnUpdate = updateColumns.FirstOrDefault(relationshipColumnUpdate =>
                    currentColumn.TableRelationColumnId == relationshipColumnUpdate.RelationColumnID);
                if (relationshipColumnUpdate == null)
                {
                    columnsToRemove.Add(currentColumn);
                    continue;
                }
                UpdateCurrentColumn(currentColumn, relationshipColumnUpdate);
            }
            foreach (var column in columnsToRemove)
            {
                relationship.TablesRelationsColumns.Remove(column);
            }
            return Task.CompletedTask;
        }

        private static void UpdateCurrentColumn(TablesRelationsColumns currentColumn, RelationshipColumnUpdateDTO updatedColumn)
        {
            currentColumn.ColumnFkId = updatedColumn.ColumnFkId;
            currentColumn.ColumnPkId = updatedColumn.ColumnPkId;
            currentColumn.OrdinalPosition = updatedColumn.OrdinalPosition;
        }

        /// <summary>
        /// The new pair copies the relationship's current id. CreateColumns also adds it to the
        /// relationship's navigation collection, which links the two in the context.
        /// </summary>
        private static TablesRelationsColumns CreateNewRelationshipColumn(TablesRelations relationship, RelationshipColumnCreateDTO column)
        {
            return new TablesRelationsColumns
            {
                ColumnFkId = column.ColumnFkId,
                ColumnPkId = column.ColumnPkId,
                OrdinalPosition = column.OrdinalPosition,
                TableRelationId = relationship.TableRelationId,
            };
        }
    }
}
