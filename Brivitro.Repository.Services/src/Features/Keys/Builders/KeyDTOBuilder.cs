/*
 * Builds a KeyDTO from a unique constraint entity by filling base fields and then chaining join
 * helpers that add the parent table, metadata, plain description, custom fields and ordered
 * columns. Each Build starts a fresh DTO in the result field. Every step writes to that field and
 * returns the builder, so the calls chain. The join array is passed on to the helpers, and the
 * shorter overload leaves out the parent and custom-field steps.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Keys.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public class KeyDTOBuilder
    {
        /// <summary>
        /// Shared by all steps of the current Build and reassigned on each call, so one instance
        /// builds one key at a time.
        /// </summary>
        private KeyDTO result;
        private readonly MetadataJoinMethod metadataDTOBuilder;
        private readonly CustomFieldJoinMethod customFieldsJoin;
        private readonly PlainDescriptionJoinMethod plainDescriptionJoin;
        private readonly TableViewParentJoinMethod parentJoin;
        private readonly ColumnsJoinMethod columnsJoin;

        public KeyDTOBuilder()
        {
            metadataDTOBuilder = new MetadataJoinMethod();
            customFieldsJoin = new CustomFieldJoinMethod();
            plainDescriptionJoin = new PlainDescriptionJoinMethod();
            parentJoin = new TableViewParentJoinMethod();
            columnsJoin = new ColumnsJoinMethod();
        }

        public KeyDTO Build(UniqueConstraints uniqueConstraint, IEnumerable<CustomFields> definitions, KeysJoinsEnum.KeysJoins[] join = null)
        {
            result = new KeyDTO();
            // Default comes first in the chain. The other steps each set a separate property, so
            // their order does not change the result.
            Default(uniqueConstraint)
                .JoinParent(uniqueConstraint.Table, join)
                .JoinMetadata(uniqueConstraint, join)
                .JoinDescriptionPlain(uniqueConstraint, join)
                .JoinCustomFields(uniqueConstraint, definitions)
                .JoinColumns(uniqueConstraint.UniqueConstraintsColumns, join);

            return result;
        }

        /// <summary>
        /// Skips the parent table and custom fields, so ParentDatabaseObject and CustomFields keep
        /// their default values.
        /// </summary>
        public KeyDTO Build(UniqueConstraints uniqueConstraint, KeysJoinsEnum.KeysJoins[] join = null)
        {
            result = new KeyDTO();
            Default(uniqueConstraint)
                .JoinMetadata(uniqueConstraint, join)
                .JoinDescriptionPlain(uniqueConstraint, join)
                .JoinColumns(uniqueConstraint.UniqueConstraintsColumns, join);

            return result;
        }

        private KeyDTOBuilder Default(UniqueConstraints uniqueConstraint)
        {
            result.Id = uniqueConstraint.UniqueConstraintId;
            // Comes from TableId, so it is set even when Table itself is null.
            result.ParentDatabaseObjectId = uniqueConstraint.TableId;
            result.Name = uniqueConstraint.Name;
            result.Source = SourceService.GetSource(uniqueConstraint.Source);
            result.IsPrimaryKey = uniqueConstraint.PrimaryKey;
            // A null Disabled value maps to false.
            result.IsDisabled = uniqueConstraint.Disabled.GetValueOrDefault();
            result.Status = StatusService.GetStatus(uniqueConstraint.Status);
            // Null when Table is null.
            result.ParentDatabaseObjectClass = uniqueConstraint.Table?.ObjectType;

            return this;
        }

        private KeyDTOBuilder JoinColumns(ICollection<UniqueConstraintsColumns> columns, KeysJoinsEnum.KeysJoins[] join = null)
        {
            // Sorts by ordinal position so the columns come out in key order. Only the local list
            // is replaced, not the entity's collection.
            columns = columns.OrderBy(x => x.OrdinalPosition).ToList();
            result.Columns = columnsJoin.JoinColumns(columns, join);

            return this;
        }

        private KeyDTOBuilder JoinParent(Tables parent, KeysJoinsEnum.KeysJoins[] join = null)
        {
            result.ParentDatabaseObject = parentJoin.JoinBaseDatabaseObject(parent, true, join, true, true);

            return this;
        }

        private KeyDTOBuilder JoinMetadata(UniqueConstraints uniqueConstraint, KeysJoinsEnum.KeysJoins[] join = null)
        {
            result.Metadata = metadataDTOBuilder.JoinMetadata(uniqueConstraint, join);

            return this;
        }

        private KeyDTOBuilder JoinCustomFields(UniqueConstraints uniqueConstraint, IEnumerable<CustomFields> definitions = null)
        {
            result.CustomFields = customFieldsJoin.JoinCustomFields(definitions, uniqueConstraint);

            return this;
        }

        private KeyDTOBuilder JoinDescriptionPlain(UniqueConstraints uniqueConstraint, KeysJoinsEnum.KeysJoins[] join = null)
        {
            result.Description = plainDescriptionJoin.JoinPlainDescription(uniqueConstraint.Description, join);

            return this;
        }
    }
}
