/*
 * Cached data flow row centred on a processor. The processor's id, type and database are required,
 * while the inflow and outflow object ids are nullable, so a row can lack either side.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CacheDataFlows
    {
        public int? InflowObjectDatabaseId { get; set; }
        public int? OutflowObjectDatabaseId { get; set; }
        public int ProcessorDatabaseId { get; set; }
        public int ProcessorId { get; set; }
        public string ProcessorType { get; set; }
        public int? InflowObjectId { get; set; }
        public string InflowObjectType { get; set; }
        public int? OutflowObjectId { get; set; }
        public string OutflowObjectType { get; set; }
        public int? OutflowId { get; set; }
        public DateTime CreationDate { get; set; }
        public bool IsProcessorFlow { get; set; }
    }
}
