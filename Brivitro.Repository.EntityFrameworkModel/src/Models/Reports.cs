using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Reports : BaseDatabaseObject, IBaseDescription, IDatabaseObjectMetadata, ITitle
    {
        public string Type { get; set; }
        public string SubType { get; set; }
        public string DisplayNameFilter { get; set; }
        public bool ShowSchema { get; set; }
        public int? DataSourceId { get; set; }
        [NotMapped] public override int Id => ReportId;
        public int ReportId { get; set; }
        public string DescriptionPlain { get; set; }
        public string EmbedUrl { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
        public string Language { get; set; }
        public string SynchronizedBy { get; set; }
        public DateTime SynchronizationDate { get; set; }
        public DateTime DbmsCreationDate { get; set; }
        public DateTime DbmsLastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string Description { get; set; }
        public int ParentId { get; set; }
        public string ParentObjectType { get; set; }
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
    }
}
