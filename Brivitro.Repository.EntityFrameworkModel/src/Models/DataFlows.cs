/*
 * One flow of a data process: a Direction on the object named by ObjectType and ObjectId,
 * belonging to the process given by ProcessId. A flow can sit on either side of column lineage, so
 * DataColumnsFlowsOutflow is tied to DataColumnsFlows.Outflow and DataColumnsFlowsInflow to
 * Inflow; without these attributes Entity Framework could not pair two navigations of the same
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataFlows
    {
        [InverseProperty("Outflow")] public virtual ICollection<DataColumnsFlows> DataColumnsFlowsOutflow { get; set; } = new List<DataColumnsFlows>();
        [InverseProperty("Inflow")] public virtual ICollection<DataColumnsFlows> DataColumnsFlowsInflow { get; set; } = new List<DataColumnsFlows>();
        public int ProcessId { get; set; }
        public string ObjectType { get; set; }
        public DataProcesses Process { get; set; }
        public int ObjectId { get; set; }
        public int FlowId { get; set; }
        public string Direction { get; set; }
        public string Status { get; set; }
    }
}
