/*
 * Describes one column row inside a diagram node: its type, nullability, keys and the
 * relationships it takes part in. It also carries flags telling the view whether to show types and
 * nullability.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.ERD.DTO
{
    public class ErdNodeColumnDTO
    {
        public int Id { get; set; }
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
        public IEnumerable<KeyDTO> Keys { get; set; }
        public IEnumerable<RelationshipDTO> RelationshipsReferenced { get; set; }
        public IEnumerable<RelationshipDTO> RelationshipsReferencing { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Joins type and length for display: Datatype "varchar" with DataLength "50" gives
        /// "varchar(50)", while a null or empty DataLength gives just Datatype. It is computed on
        /// each read and has no setter.
        /// </summary>
        public string DatatypeLen
        {
            get
            {
                return !string.IsNullOrEmpty(DataLength) ? $"{Datatype}({DataLength})" : Datatype;
            }
        }
        public bool ShowNullable { get; set; }
        public bool ShowTypes { get; set; }
    }
}
