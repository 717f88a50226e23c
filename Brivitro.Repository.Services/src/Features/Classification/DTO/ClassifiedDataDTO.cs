/*
 * Flat, mutable description of one classified data item. It holds column-like attributes such as
 * data type, length, key, nullability, identity and computed formula. It also holds nested source,
 * status, description, custom fields, metadata, parent and database objects.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassifiedDataDTO
    {
        public int Id { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string PrimaryKey { get; set; }
        /// <summary>
        /// Nullable bool, so an unknown nullability stays distinct from false.
        /// </summary>
        public bool? Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public int Sort { get; set; }
        public string DisplayName { get; set; }
        public ValueNameDTO Source { get; set; }
        public ValueNameDTO Status { get; set; }
        public PlainDescriptionDTO Description { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null unless whoever builds the object sets it.
        /// </summary>
        public CustomFieldDTO[] CustomFields { get; set; }
        public MetadataDTO Metadata { get; set; }
        public ClassifiedDataParentDTO Parent { get; set; }
        public ClassifiedDataDatabaseDTO Database { get; set; }


    }
}
