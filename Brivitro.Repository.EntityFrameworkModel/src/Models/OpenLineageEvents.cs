/*
 * Entity storing one lineage event: run id, event type and time, the job's namespace and name, the
 * whole event payload as a string, and an integer key.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class OpenLineageEvents
    {
        public string RunId { get; set; }
        public string EventType { get; set; }
        public DateTime EventTime { get; set; }
        public string JobNamespace { get; set; }
        public string JobName { get; set; }
        public string EventData { get; set; }
        public int EventId { get; set; }
    }
}
