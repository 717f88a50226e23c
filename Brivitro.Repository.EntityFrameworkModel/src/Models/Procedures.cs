using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Procedures : BaseDatabaseObject, IDatabase, IDatabaseObjectMetadata, IDescription, ITitle
    {
        [NotMapped] public override int Id => ProcedureId;
        public int ProcedureId { get; set; }
        public string DescriptionPlain { get; set; }
        public string FunctionType { get; set; }
        public string Language { get; set; }
        public string ExternalId { get; set; }
        public int LinkedSourceId { get; set; }
        public DateTime DbmsCreationDate { get; set; }
        public DateTime DbmsLastModificationDate { get; set; }
        public DateTime SynchronizationDate { get; set; }
        public string SynchronizedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public int ParentId { get; set; }
        public string ParentObjectType { get; set; }
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
        public string Description { get; set; }
    }
}
