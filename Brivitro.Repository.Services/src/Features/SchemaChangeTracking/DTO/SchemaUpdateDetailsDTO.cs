/*
 * Detailed view of a schema update that adds the author, repository user, connection, DBMS version
 * and a connection update date marked DateTimeUtc to the shared base fields.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Persistence.Common.Models;
using System;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public class SchemaUpdateDetailsDTO: BaseSchemaUpdateDTO
    {
        public ValueNameDTO Author { get; set; }
        public string RepositoryUser { get; set; }
        public string Connection { get; set; }
        public string DBMSVersion { get; set; }
        [DateTimeUtc]
        public DateTime? UpdateConnectionDate { get; set; }
    }
}
