/*
 * Turns a Columns entity into a ColumnDTO. Build creates a fresh result, copies the scalar fields
 * in Default, then runs a fixed chain of Join steps. Each step fills one part of the DTO and
 * returns the builder so the next step can follow. Several steps act only when their flag is in
 * the join array. Nested columns, the parent column, relationships and keys are built by new
 * builder instances, and the linked lookup also needs hasLookupViewPermission. The parent object
 * is taken from the table when one is set, and from the report otherwise.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.Keys.Builders;
using Brivitro.Repository.Services.Features.Lookups.Builders;
using Brivitro.Repository.Services.Features.Relationships.Builders;
using Brivitro.Repository.Services.Features.ReportingObjects.Builders;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    /// <summary>
    /// The four join helpers are created once per instance and reused by every Build call on it.
    /// </summary>
    public class ColumnDTOBuilderObsolete
    {
        protected readonly TableViewParentJoinMethod parentJoin;
        readonly CustomFieldJoinMethod customFieldsJoin;
        readonly PlainDescriptionJoinMethod plainDescriptionJoin;
        readonly MetadataJoinMethod metadataJoin;
        /// <summary>
        /// All steps of one Build call write into this field, so two Build calls running at once on
        /// the same instance would overwrite each other's result.
        /// </summary>
        protected ColumnDTO result;

        public ColumnDTOBuilderObsolete()
        {
            this.parentJoin = new TableViewParentJoinMethod();
            this.customFieldsJoin = new CustomFieldJoinMethod();
            this.plainDescriptionJoin = new PlainDescriptionJoinMethod();
            this.metadataJoin = new MetadataJoinMethod();
        }

        /// <summary>
        /// join lists the optional parts to fill. includeAIDescription gates the AI description,
        /// and hasLookupViewPermission together with the LinkedLookups flag gates the linked
        /// lookup.
        /// </summary>
        public ColumnDTO Build(Brivitro.Repository.EntityFrameworkModel.Models.Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null, bool hasLookupViewPermission = false, bool includeAIDescription = false)
		{
            // Replacing result here keeps values from a previous column out of this one.
            this.result = new ColumnDTO();
            // Default comes first because later steps read result.Id. The return value of
            // JoinLinkedLookup, the last call, is not used, so the null it can return does not
            // affect what Build returns.
            this.Default(data).JoinAIDescription(includeAIDescription, data).JoinParentDatabaseObject(data, join).JoinParentColumn(data, join).JoinDescriptionPlain(data, join).JoinCustomFields(customFieldsDefinitions, data).JoinMetadata(data, join).JoinHasColumns(data, join)
                .JoinColumns(data, customFieldsDefinitions, join)
                .JoinRelationshipsReferenced(data, customFieldsDefinitions, join)
                .JoinRelationshipsReferencing(data, customFieldsDefinitions, join)
                .JoinKeys(data, customFieldsDefinitions, join)
                .JoinLinkedLookup(data, join, hasLookupViewPermission);

            return this.result;
        }

        protected ColumnDTOBuilderObsolete Default(Brivitro.Repository.EntityFrameworkModel.Models.Columns column)
        {
            this.result.Id = column.ColumnId;
            // Falls back to -1 when neither id is set; for example, TableId null and ReportId 42
            // gives 42.
            this.result.ParentDatabaseObjectId = column.TableId ?? column.ReportId ?? -1;
            // Stays null when neither the Table nor the Report navigation is loaded.
            this.result.ParentDatabaseObjectClass = column.Table?.ObjectType ?? column.Report?.ObjectType;
            this.result.ParentColumnId = column.ParentId;
            this.result.Name = column.Name;
            this.result.Type = TypeService.GetType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), column.ItemType);
            this.result.Class = ClassService.GetClass("COLUMN");
            this.result.Level = column.Level;
            this.result.Path = column.Path;
            this.result.PathShort = PathHelper.GetPathShort(column.Path);
            this.result.OrdinalPosition = column.OrdinalPosition;
            this.result.Sort = column.Sort;
            this.result.Source = SourceService.GetSource(column.Source);
            this.result.Status = StatusService.GetStatus(column.Status);
            this.result.Title = column.Title;
            this.result.Datatype = column.Datatype;
            this.result.DataLength = column.DataLength;
            // A null Nullable is reported as not nullable.
            this.result.IsNullable = column.Nullable ?? false;
            this.result.DefaultValue = column.DefaultValue;
            this.result.IsIdentity = column.IsIdentity;
            this.result.IsComputed = column.IsComputed;
            this.result.ComputedFormula = column.ComputedFormula;
            this.result.PrimaryKey = column.PrimaryKey;
            // The first display name uses the title when one is given, and the second is always
            // built from the name alone.
            this.result.DisplayName = DisplayNameHelper.GetColumnDisplayName(column.Name, column.Title);
            this.result.DisplayNameWithoutTitle = DisplayNameHelper.GetColumnDisplayName(column.Name);

            return this;
        }

        ColumnDTOBuilderObsolete JoinAIDescription(bool includeAIDescription, Brivitro.Repository.EntityFrameworkModel.Models.Columns data)
        {
            // Without the flag, DescriptionAi stays unset.
            if (includeAIDescription && data is not null)
            {
                result.DescriptionAi = DescriptionAiDTOBuilder.Build(
                    data.DescriptionAi,
                    data.DescriptionAiBy,
                    data.DescriptionAiCreationDate);
            }

            return this;
        }

        ColumnDTOBuilderObsolete JoinParentDatabaseObject(Brivitro.Repository.EntityFrameworkModel.Models.Columns data, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            // The show-schema inputs come from the database that owns whichever parent is used.
            // Null-conditional reads mean a missing Database passes nulls to GetShowSchema instead
            // of throwing.
            if (data.Table != null)
                this.result.ParentDatabaseObject = this.parentJoin.JoinBaseDatabaseObject(data.Table, ShowSchemaService.GetShowSchema(data?.Table?.Database?.ShowSchema, data?.Table?.Database?.ShowSchemaOverride), join, true, true);
            else
                this.result.ParentDatabaseObject = new ReportDTOBuilderObsolete().BuildGlossaryEntryMapping(data.Report, ShowSchemaService.GetShowSchema(data?.Report?.Database?.ShowSchema, data?.Report?.Database?.ShowSchemaOverride));

            return this;
        }

        protected ColumnDTOBuilderObsolete JoinParentColumn(Brivitro.Repository.EntityFrameworkModel.Models.Columns data, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            // The null-conditional check lets a null join skip this step.
            if (join?.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.ParentColumn) == true && data.Parent != null)
                this.result.ParentColumn = new ColumnDTOBuilderObsolete().Build(data.Parent, null);
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinDescriptionPlain(Brivitro.Repository.EntityFrameworkModel.Models.Columns data, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            // Description and DescriptionSource go through the same helper with the same join
            // array.
            this.result.Description = this.plainDescriptionJoin.JoinPlainDescription(data.Description, join);
            this.result.DescriptionSource = this.plainDescriptionJoin.JoinPlainDescription(data.DescriptionSource, join);

            return this;
        }

        protected ColumnDTOBuilderObsolete JoinCustomFields(IEnumerable<CustomFields> customFieldsDefinitions, Brivitro.Repository.EntityFrameworkModel.Models.Columns data)
        {
            // A null list leaves CustomFields unset, while an empty list is still passed to the
            // join helper.
            if (customFieldsDefinitions == null)
                return this;

            this.result.CustomFields = this.customFieldsJoin.JoinCustomFields(customFieldsDefinitions, data);

            return this;
        }

        protected ColumnDTOBuilderObsolete JoinMetadata(Brivitro.Repository.EntityFrameworkModel.Models.Columns data, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            // Runs on every build; only the helper decides, from join, what metadata to include.
            this.result.Metadata = this.metadataJoin.JoinMetadata(data, join);

            return this;
        }

        protected ColumnDTOBuilderObsolete JoinColumns(EntityFrameworkModel.Models.Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.Columns))
            {
                // The Select is not materialized, so the child builders run each time Columns is
                // enumerated. Each child is built without a join list.
                this.result.Columns = data.InverseParent.Select(x => new ColumnDTOBuilderObsolete().Build(x, customFieldsDefinitions));
            }
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinHasColumns(EntityFrameworkModel.Models.Columns data, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.HasColumns))
            {
                // Only tests whether any child exists, without building child DTOs.
                this.result.HasColumns = data.InverseParent.Any();
            }
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinColumnsGlossaryEntries(IEnumerable<GlossaryEntryDTO> glossaryEntries, IEnumerable<GlossaryMappings> glossaryMappings, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.GlossaryEntries))
            {
                // Keeps entries mapped to this column's Id, which means Default must have run
                // first. Grouping by Id and taking the first drops duplicates, so an entry mapped
                // twice appears once.
                this.result.GlossaryEntries = glossaryEntries.Where(glossaryEntry => glossaryMappings.Any
                    (glossaryMapping => glossaryMapping.ElementId == this.result.Id && glossaryEntry.Id == glossaryMapping.TermId))
                    .GroupBy(x => x.Id).Select(x => x.First()).ToList();
            }
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinRelationshipsReferenced(EntityFrameworkModel.Models.Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.RelationshipsReferenced))
            {
                // join is converted for the referenced-relationship context before it goes to the
                // nested builder. Like the other collections here, the Select runs lazily when
                // enumerated.
                this.result.RelationshipsReferenced = data.TablesRelationsColumnsColumnFk.Select(x => new ReferencedRelationshipDTOBuilder().Build(x.TableRelation, customFieldsDefinitions, join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, RelationshipsJoinsEnum.RelationshipsJoins>(BaseObjectJoins.ObjectsJoins.RelationshipsReferenced)));
            }
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinRelationshipsReferencing(EntityFrameworkModel.Models.Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.RelationshipsReferencing))
            {
                // Uses the primary-key side of the relation rows, while RelationshipsReferenced
                // uses the foreign-key side.
                this.result.RelationshipsReferencing = data.TablesRelationsColumnsColumnPk.Select(x => new ReferencingRelationshipDTOBuilder().Build(x.TableRelation, customFieldsDefinitions, join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, RelationshipsJoinsEnum.RelationshipsJoins>(BaseObjectJoins.ObjectsJoins.RelationshipsReferencing)));
            }
            return this;
        }

        protected ColumnDTOBuilderObsolete JoinKeys(EntityFrameworkModel.Models.Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
        {
            if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.Keys))
            {
                // One key DTO is built per unique-constraint row this column takes part in, with
                // join converted for the key context.
                this.result.Keys = data.UniqueConstraintsColumns.Select(x => new KeyDTOBuilder().Build(x.UniqueConstraint, customFieldsDefinitions, join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, KeysJoinsEnum.KeysJoins>(BaseObjectJoins.ObjectsJoins.Keys)));
            }
            return this;
        }

		ColumnDTOBuilderObsolete JoinLinkedLookup(EntityFrameworkModel.Models.Columns entity, ColumnsJoinsEnum.ColumnsJoins[] join = null, bool hasLookupViewPermission = false)
		{
			// Any failed condition leaves LinkedLookup unset: missing permission, a null join, no
			// LinkedLookups flag, or no Lookup on the entity.
			if(!hasLookupViewPermission || (join is null || !join.Contains(ColumnsJoinsEnum.ColumnsJoins.LinkedLookups)) || entity.Lookup == null)
				return null;

			this.result.LinkedLookup = new LookupDTOBuilder(entity.Lookup).Build();

			return this;
		}
	}
}
