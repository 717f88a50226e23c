/*
 * Entity recording one schema change to a parameter under a schema update: the operation, the
 * parameter and its procedure or report, and before and current values for data type, length,
 * ordinal position and mode. It implements ISCTChange so change-handling code can treat it like
 * the other change rows.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ParametersChanges : ISCTChange
    {
        public int? ProcedureId { get; set; }
        public int? ReportId { get; set; }
        public int Id { get; set; }
        public int ParameterId { get; set; }
        public int UpdateId { get; set; }
        public string Operation { get; set; }
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string BeforeDataLength { get; set; }
        public string DataLength { get; set; }
        public string Datatype { get; set; }
        public string BeforeDatatype { get; set; }
        /// <summary>
        /// BeforeOrdinalPosition is nullable while OrdinalPosition is not, so a row can carry a
        /// current position with no earlier one.
        /// </summary>
        public int? BeforeOrdinalPosition { get; set; }
        public int OrdinalPosition { get; set; }
        public string BeforeParameterMode { get; set; }
        public string ParameterMode { get; set; }
        public string DescriptionBy { get; set; }
    }
}
