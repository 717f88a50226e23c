/*
 * Output model for one relationship. Each side carries an object id, a class string, an optional
 * table DTO and a cardinality string. The model also holds the column pairs, names, source,
 * status, description, custom fields, metadata and the update and delete rules as strings.
 * Cardinality here is free text, unlike the CardinalityType enum used by the input DTOs.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;

namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class RelationshipDTO
    {
        public int Id { get; set; }
        public int ForeignDatabaseObjectId { get; set; }
        public string ForeignDatabaseObjectClass { get; set; }
        public TablesEntityDTO ForeignDatabaseObject { get; set; }

        public string ForeignKeyCardinality { get; set; }
        public int PrimaryDatabaseObjectId { get; set; }
        public string PrimaryDatabaseObjectClass { get; set; }
        public TablesEntityDTO PrimaryDatabaseObject { get; set; }
        public string PrimaryKeyCardinality { get; set; }
        /// <summary>
        /// Each element holds pair ids, position, status and metadata, plus full column DTOs when
        /// they were built.
        /// </summary>
        public IEnumerable<RelationshipColumnPairsDTO> RelationshipColumns { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public ValueNameDTO Source { get; set; }
        public ValueNameDTO Status { get; set; }
        /// <summary>
        /// Nullable, so a missing value can be told apart from false.
        /// </summary>
        public bool? IsDisabled { get; set; }
        public PlainDescriptionDTO Description { get; set; }
        public CustomFieldDTO[] CustomFields { get; set; }
        public MetadataDTO Metadata { get; set; }
        public string DisplayName { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
    }
}
