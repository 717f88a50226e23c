/*
 * Entity for a procedure or function, adding function type, external id and linked source id to
 * BaseDatabaseObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Procedures : BaseDatabaseObject, IDatabase, IDatabaseObjectMetadata, IDescription, ITitle
    {
        /// <summary>
        /// Id is computed from ProcedureId and marked NotMapped, so base-class code that reads Id
        /// gets this key without a second mapped column.
        /// </summary>
        [NotMapped] public override int Id => ProcedureId;
        public int ProcedureId { get; set; }
        public string FunctionType { get; set; }
        public string ExternalId { get; set; }
        public int LinkedSourceId { get; set; }
    }
}
