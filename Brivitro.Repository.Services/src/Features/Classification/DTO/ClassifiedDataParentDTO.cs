/*
 * Mutable summary of the parent object of a classified data item: id, schema, name, title, and its
 * class, type and source values.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassifiedDataParentDTO
    {
        public int Id { get; set; }
        public string Schema { get; set; }
        public ValueNameDTO Class { get; set; }
        public ValueNameDTO Type { get; set; }
        public ValueNameDTO Source { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
    }
}
