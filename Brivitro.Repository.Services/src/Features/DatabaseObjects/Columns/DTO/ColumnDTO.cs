/*
 * Holds everything the services return about one column, filled mostly by ColumnDTOBuilder.
 * Properties whose setter was not called, or got null input, keep their defaults, so consumers
 * must treat nested objects and collections as possibly null. Several of the enumerable properties
 * may be deferred queries that build nested DTOs on each enumeration.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO
{
    public class ColumnDTO
    {
        public int Id { get; set; }
        /// <summary>
        /// Holds the table id, else the report id, else -1, as chosen by SetBaseData.
        /// </summary>
        public int ParentDatabaseObjectId { get; set; }
        public string ParentDatabaseObjectClass { get; set; }
        public BaseObjectDTO ParentDatabaseObject { get; set; }
        public int? ParentColumnId { get; set; }
        public ColumnDTO ParentColumn { get; set; }
        public string Name { get; set; }
        public ValueNameDTO Type { get; set; }
        public ValueNameDTO Class { get; set; }
        public int Level { get; set; }
        public string Path { get; set; }
        public string PathShort { get; set; }
        public int? OrdinalPosition { get; set; }
        public int Sort { get; set; }
        public ValueNameDTO Source { get; set; }
        public ValueNameDTO Status { get; set; }
        public string Title { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public bool IsNullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string PrimaryKey { get; set; }
        public string ComputedFormula { get; set; }
        public PlainDescriptionDTO Description { get; set; }
        public PlainDescriptionDTO DescriptionSource { get; set; }
        public CustomFieldDTO[] CustomFields { get; set; }
        public MetadataDTO Metadata { get; set; }
        /// <summary>
        /// Nullable so that null can mean the child check was not run, distinct from false for a
        /// column with no children.
        /// </summary>
        public bool? HasColumns { get; set; }
        /// <summary>
        /// Neither this nor Profiling is assigned by ColumnDTOBuilder, so whoever needs them fills
        /// them separately.
        /// </summary>
        public IEnumerable<ColumnDTO> Columns { get; set; }
        public IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
        public IEnumerable<KeyDTO> Keys { get; set; }
        public IEnumerable<RelationshipDTO> RelationshipsReferenced { get; set; }
        public IEnumerable<RelationshipDTO> RelationshipsReferencing { get; set; }

        /// <summary>
        /// Computed on each read. For example, Datatype "varchar" with DataLength "50" gives
        /// "varchar(50)", while a null or empty DataLength gives just "varchar".
        /// </summary>
        public string DatatypeLen => !string.IsNullOrEmpty(DataLength) ? Datatype + "(" + DataLength + ")" : Datatype;
        public string DisplayName { get; set; }
        public string DisplayNameWithoutTitle { get; set; }
        public RatingDTO Rating { get; set; }
        public LookupDTO LinkedLookup { get; set; }
        public ColumnProfilingDTO Profiling { get; set; }
        public DescriptionAiDTO DescriptionAi { get; set; }

        /// <summary>
        /// Holds the parent table's or report's definition, and stays null unless the caller may
        /// view scripts.
        /// </summary>
        public string ParentScript { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
