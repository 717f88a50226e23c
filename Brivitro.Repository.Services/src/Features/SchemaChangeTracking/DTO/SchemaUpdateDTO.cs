namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public class SchemaUpdateDTO : BaseSchemaUpdateDTO
    {
        /// <summary>
        /// True when any counter is nonzero. Counters must be set first, or reading this throws.
        /// </summary>
        public bool HasChanges => Counters.Added != 0 || Counters.Updated != 0 || Counters.Deleted != 0;
        public SchemaUpdateCountersDTO Counters { get; set; }
    }
}
