/*
 * Shared base for schema update DTOs: an id, a timestamp marked DateTimeUtc, and a description.
 */
using Brivitro.CommonModels.Attributes;
using System;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public abstract class BaseSchemaUpdateDTO
    {
        public int Id { get; set; }
        [DateTimeUtcAttribute]
        public DateTime? DateTime { get; set; }
        public string Description { get; set; }
    }
}
