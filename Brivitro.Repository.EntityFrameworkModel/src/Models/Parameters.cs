/*
 * Entity for a parameter of a procedure or a report: name, data type and length, mode, ordinal
 * position, status, description and its source, source, and audit fields.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Parameters : CustomFieldsData, IBaseDescription, IMetadataWithSource
    {
        public Procedures Procedure { get; set; }
        public int ParameterId { get; set; }
        /// <summary>
        /// ProcedureId and ReportId are both nullable, each paired with its navigation, so a row
        /// can be linked to a procedure, to a report, or left without either; no rule between them
        /// is set here.
        /// </summary>
        public int? ProcedureId { get; set; }
        public string Name { get; set; }
        public string Datatype { get; set; }
        public string Source { get; set; }
        public Reports Report { get; set; }
        public string Status { get; set; }
        public int? ReportId { get; set; }
        public string ParameterMode { get; set; }
        public string Description { get; set; }
        public string DescriptionSource { get; set; }
        public string DataLength { get; set; }
        public int OrdinalPosition { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
