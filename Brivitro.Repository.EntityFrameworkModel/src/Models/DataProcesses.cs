/*
 * A process that moves data, run by the processor given by ProcessorId and ProcessorType, with
 * optional Script text, a Status and audit fields for creation and change. Its flows point back by
 * ProcessId through DataFlows, and that collection starts empty so new flows can be added before
 * saving.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataProcesses : IMetadataWithSource
    {
        public string Status { get; set; }
        public virtual ICollection<DataFlows> DataFlows { get; set; } = new List<DataFlows>();
        public int ProcessorId { get; set; }
        public int ProcessId { get; set; }
        public string ProcessorType { get; set; }
        public string Script { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Source { get; set; }
    }
}
