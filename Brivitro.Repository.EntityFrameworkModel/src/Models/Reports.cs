/*
 * Entity for a report, adding type, subtype, display name filter, a show-schema flag, an optional
 * data source id, URLs and location to BaseDatabaseObject.
 */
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
        /// <summary>
        /// Id is computed from ReportId and marked NotMapped, so base-class code that reads Id gets
        /// this key without a second mapped column.
        /// </summary>
        [NotMapped] public override int Id => ReportId;
        public int ReportId { get; set; }
        public string EmbedUrl { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }
}
