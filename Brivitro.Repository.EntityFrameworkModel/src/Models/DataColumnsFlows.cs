/*
 * Records column-level lineage between two data flows: Inflow and Outflow name the flow on each
 * side, and the nullable column ids and column types pick a column within each. LineFrom, LineTo,
 * CharFrom and CharTo are nullable text positions that together mark a span, and each stays null
 * when it is not known. It extends CustomFieldsData, so custom field values travel with the
 * lineage row.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataColumnsFlows : CustomFieldsData, IMetadataWithSource, Brivitro.CommonModels.Models.Features.Objects.ITextCoordinators
    {
        /// <summary>
        /// Both navigations point to DataFlows; the InverseProperty attributes on DataFlows pair
        /// each one with its own collection so Entity Framework can tell them apart.
        /// </summary>
        public DataFlows Inflow { get; set; }
        public DataFlows Outflow { get; set; }
        public int? OutflowColumnId { get; set; }
        public int? InflowColumnId { get; set; }
        public string OutflowColumnType { get; set; }
        public string InflowColumnType { get; set; }
        public string Transformation { get; set; }
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public string Description { get; set; }
        public int DataColumnsFlowId { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public bool IsDirect { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
