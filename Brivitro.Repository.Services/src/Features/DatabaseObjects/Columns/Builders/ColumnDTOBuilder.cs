/*
 * Turns a Columns entity and related data into a ColumnDTO through a fluent builder. Each Set
 * method writes onto the one ColumnDTO the builder holds and returns the builder, so calls can be
 * chained in any order, and Build hands back that same instance. SetBaseData reads its argument
 * without a null check, so it needs a real entity. Most other setters return early on null input
 * and leave their properties unset. Several collection properties are assigned as deferred LINQ
 * queries, so their nested builders run only when the sequence is enumerated.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Common.Models;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.Keys.Builders;
using Brivitro.Repository.Services.Features.Lookups.Builders;
using Brivitro.Repository.Services.Features.ReportingObjects.Builders;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders
{
    using Brivitro.Repository.EntityFrameworkModel.Models;

    public class ColumnDTOBuilder
    {
        /// <summary>
        /// Created once per builder and filled in place by every setter, so one builder instance
        /// serves one column.
        /// </summary>
        private readonly ColumnDTO dto = new();

        public ColumnDTO Build()
        {
            // Returns the held instance rather than a copy, so any setter called after Build still
            // changes the returned object; SetParentColumn uses a fresh builder for this reason.
            return dto;
        }

        public ColumnDTOBuilder SetBaseData(Columns data)
        {
            string type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);

            dto.Id = data.ColumnId;
            // Table wins when both ids are set; for example TableId null and ReportId 7 gives 7.
            dto.ParentDatabaseObjectId = data.TableId ?? data.ReportId ?? -1; // this should never hit -1, since column needs to be from Table or Report for query to fetch it            
            // Reads the loaded navigation objects rather than the ids, so it stays null when
            // neither Table nor Report was loaded, even if an id is present.
            dto.ParentDatabaseObjectClass = data.Table?.ObjectType ?? data.Report?.ObjectType;
            dto.ParentColumnId = data.ParentId;
            dto.Name = data.Name;
            // The type is looked up from the column object type string together with the entity's
            // ItemType; Class below uses only the object type.
            dto.Type = TypeService.GetType(type, data.ItemType);
            dto.Class = ClassService.GetClass(type);
            dto.Level = data.Level;
            dto.Path = data.Path;            
            dto.PathShort = PathHelper.GetPathShort(data.Path);
            dto.OrdinalPosition = data.OrdinalPosition;
            dto.Sort = data.Sort;
            dto.Source = SourceService.GetSource(data.Source);
            dto.Status = StatusService.GetStatus(data.Status);
            dto.Title = data.Title;
            dto.Datatype = data.Datatype;
            dto.DataLength = data.DataLength;
            // A null Nullable flag is reported as not nullable.
            dto.IsNullable = data.Nullable ?? false;
            dto.DefaultValue = data.DefaultValue;
            dto.IsIdentity = data.IsIdentity;
            dto.IsComputed = data.IsComputed;
            dto.ComputedFormula = data.ComputedFormula;
            dto.PrimaryKey = data.PrimaryKey;
            // The first display name takes Title into account, while the second is built from the
            // name alone for callers that must ignore the title.
            dto.DisplayName = DisplayNameHelper.GetColumnDisplayName(data.Name, data.Title);
            dto.DisplayNameWithoutTitle = DisplayNameHelper.GetColumnDisplayName(data.Name);

            return this;
        }

        public ColumnDTOBuilder SetDescription(Columns data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Description = new PlainDescriptionDTOBuilder().JoinPlainDescription(data.Description, true).PlainDescription;
            return this;
        }

        public ColumnDTOBuilder SetDescriptionSource(Columns data)
        {
            if (data == null)
            {
                return this;
            }

            dto.DescriptionSource = new PlainDescriptionDTOBuilder().JoinPlainDescription(data.DescriptionSource, true).PlainDescription;
            return this;
        }

        public ColumnDTOBuilder SetDescriptionAI(Columns data, bool hasAILicense)
        {
            // Without the AI license DescriptionAi stays null, so AI text is hidden rather than
            // shown empty.
            if (data == null || !hasAILicense)
            {
                return this;
            }

            dto.DescriptionAi = DescriptionAiDTOBuilder.Build(data.DescriptionAi, data.DescriptionAiBy, data.DescriptionAiCreationDate);
            return this;
        }

        public ColumnDTOBuilder SetRating(RatingDTO data)
        {
            dto.Rating = data;
            return this;
        }

        public ColumnDTOBuilder SetKeys(IEnumerable<UniqueConstraints> uniqueConstraints)
        {
            if (uniqueConstraints == null)
            {
                return this;
            }

            // Each key DTO is built with its plain description and its columns.
            KeysJoinsEnum.KeysJoins[] keysJoin =
            [
                KeysJoinsEnum.KeysJoins.DescriptionPlain,
                KeysJoinsEnum.KeysJoins.Columns
            ];

            // This is a deferred query, so KeyDTOBuilder runs each time Keys is enumerated, not
            // here.
            dto.Keys = uniqueConstraints.Select(key => new KeyDTOBuilder().Build(key, keysJoin));

            return this;
        }

        public ColumnDTOBuilder SetKeys(IEnumerable<UniqueConstraintsColumns> uniqueConstraintColumns)
        {
            if (uniqueConstraintColumns == null)
            {
                return this;
            }

            // Maps each column-to-constraint link row to its constraint and reuses the overload
            // above, so both entry points build keys with the same joins.
            IEnumerable<UniqueConstraints> uniqueConstraints = uniqueConstraintColumns.Select(contraintColumn => contraintColumn.UniqueConstraint);

            return SetKeys(uniqueConstraints);
        }

        public ColumnDTOBuilder SetParentAsset(Columns data, IEnumerable<SimpleDataSourceModel> dataSources)
        {
            if (data == null)
            {
                return this;
            }

            // The parent is built only when exactly one of Table or Report is loaded; when both or
            // neither are present, ParentDatabaseObject is left unchanged.
            if (data.Table != null && data.Report == null)
            {
                dto.ParentDatabaseObject = new TablesEntityDTOBuilder()
                    .SetBaseData(data.Table, dataSources)
                    .SetDatabase(data.Table.DatabaseId, dataSources)
                    .Build();
            }

            if (data.Table == null && data.Report != null)
            {
                dto.ParentDatabaseObject = new ReportDTOBuilder()
                    .SetBaseData(data.Report, dataSources)
                    .SetDatabase(data.Report.DatabaseId, dataSources)
                    .Build();
            }

            return this;
        }

        public ColumnDTOBuilder SetParentColumn(Columns parentColumn)
        {
            if (parentColumn == null)
            {
                return this;
            }

            // The parent gets only base data from a new builder, so its own parent, keys and
            // descriptions stay unset and the nesting stops at one level.
            dto.ParentColumn = new ColumnDTOBuilder()
                .SetBaseData(parentColumn)
                .Build();

            return this;
        }

        public ColumnDTOBuilder SetMetadata(Columns data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Metadata = MetadataDTO.From(data);

            return this;
        }

        public ColumnDTOBuilder SetCustomFields(Columns data, IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFields(definitions, data);

            return this;
        }

        public ColumnDTOBuilder SetCustomFieldsWithDefinitions(Columns data, IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFieldsWithDefinitions(definitions, data);

            return this;
        }

        public ColumnDTOBuilder SetParentAssetScript(Columns data, IPermissionsFull permissions)
        {
            // The parent's definition script is exposed only when the caller's permissions allow
            // viewing scripts; otherwise ParentScript stays null.
            if (data == null || permissions == null || !permissions.HasScriptsView)
            {
                return this;
            }

            // Uses the same exactly-one-parent rule as SetParentAsset.
            if (data.Table != null && data.Report == null)
            {
                dto.ParentScript = data.Table.Definition;
            }

            if (data.Table == null && data.Report != null)
            {
                dto.ParentScript = data.Report.Definition;
            }

            return this;
        }

        public ColumnDTOBuilder SetLookups(int? lookupId, IEnumerable<Lookups> visibleLookups)
        {
            if (lookupId == null || visibleLookups == null)
            {
                return this;
            }

            // Only lookups in the visible list can be linked; with lookupId 5 and visible ids {3,
            // 5} lookup 5 is used, but with {3} alone LinkedLookup stays unset.
            Lookups linkedLookup = visibleLookups.FirstOrDefault(lookup => lookup.LookupId == lookupId.Value);
            if (linkedLookup == null)
            {
                return this;
            }

            dto.LinkedLookup = new LookupDTOBuilder(linkedLookup).Build();

            return this;
        }

        public ColumnDTOBuilder SetTerms(Columns data, IEnumerable<GlossaryMappings> glossaryMappings)
        {
            if (data == null || glossaryMappings.IsNullOrEmpty())
            {
                return this;
            }

            // Keeps only the mappings whose ElementId equals this column's id, so a list covering
            // many columns can be passed in. The glossary entry builders run lazily on
            // enumeration.
            dto.GlossaryEntries = glossaryMappings
                .Where(mapping => mapping.ElementId == data.ColumnId)
                .Select(mapping => new GlossaryEntryDTOBuilder()
                    .SetBaseData(mapping.Term)
                    .Build());

            return this;
        }

        public ColumnDTOBuilder SetHasColumns(Columns data)
        {
            if (data == null)
            {
                return this;
            }

            // True when the InverseParent collection holds any child, so that collection must be
            // populated for the answer to reflect stored children.
            dto.HasColumns = data.InverseParent.Count != 0;

            return this;
        }

        public ColumnDTOBuilder SetRelationships(Columns data)
        {
            if (data == null)
            {
                return this;
            }

            // Each relationship DTO is built with its short and full plain descriptions and with
            // the objects on both sides and their databases. The column pairs are also included,
            // with their columns and keys.
            RelationshipsJoinsEnum.RelationshipsJoins[] relationshipsJoin =
            [
                 RelationshipsJoinsEnum.RelationshipsJoins.DescriptionPlain,
                 RelationshipsJoinsEnum.RelationshipsJoins.DescriptionPlainShort,
                 RelationshipsJoinsEnum.RelationshipsJoins.ForeignDatabaseObjectWithDatabase,
                 RelationshipsJoinsEnum.RelationshipsJoins.PrimaryDatabaseObjectWithDatabase,
                 RelationshipsJoinsEnum.RelationshipsJoins.RelationshipColumnPairsColumns,
                 RelationshipsJoinsEnum.RelationshipsJoins.RelationshipColumnPairsColumnsKeys
            ];

            // Link rows on the foreign-key side become relationships this column references, and
            // those on the primary-key side below become relationships that reference it. Both are
            // deferred queries.
            dto.RelationshipsReferenced = data.TablesRelationsColumnsColumnFk
                .Select(x => new Relationships.Builders.ReferencedRelationshipDTOBuilder().Build(x.TableRelation, null, join: relationshipsJoin));

            dto.RelationshipsReferencing = data.TablesRelationsColumnsColumnPk
                .Select(x => new Relationships.Builders.ReferencingRelationshipDTOBuilder().Build(x.TableRelation, null, join: relationshipsJoin));

            return this;
        }

        public ColumnDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeItems)
        {
            // A null list leaves BadgeDefinitions unset instead of creating an empty container.
            if (badgeItems != null)
                dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeItems);

            return this;
        }
    }
}
