/*
 * Holds counts of added, updated and deleted objects for one schema update.
 */
namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public class SchemaUpdateCountersDTO
    {
        public int Added { get; set; }
        public int Updated { get; set; }
        public int Deleted { get; set; }
        /// <summary>
        /// Parameters come in the order added, deleted, updated, which differs from the property
        /// order. Swapped arguments mix up counts silently.
        /// </summary>
        public SchemaUpdateCountersDTO(int added, int deleted, int updated)
        {
            Added = added;
            Updated = updated;
            Deleted = deleted;
        }
    }
}
