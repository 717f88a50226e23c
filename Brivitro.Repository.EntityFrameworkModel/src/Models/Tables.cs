/*
 * Entity for a table, adding to BaseDatabaseObject row statistics with their filter and source,
 * location, external id, URLs, AI description fields, and usage times and counts. Its columns,
 * unique constraints and statistics rows are collections that start as empty lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Tables : BaseDatabaseObject, IBaseAiProperties, IDatabase, IDatabaseObjectMetadata, IDescription, ISourceName, ITitle
    {
        /// <summary>
        /// Id is computed from TableId and marked NotMapped, so base-class code that reads Id gets
        /// this key without a second mapped column.
        /// </summary>
        [NotMapped] public override int Id => TableId;
        public int TableId { get; set; }
        /// <summary>
        /// StatsRowCount is a non-nullable int, while StatsRowCountFiltered is a nullable long, so
        /// the filtered count can be absent and can go beyond the int range.
        /// </summary>
        public int StatsRowCount { get; set; }
        public string Location { get; set; }
        public DateTime? StatsDatetime { get; set; }
        public long? StatsRowCountFiltered { get; set; }
        public virtual ICollection<Columns> Columns { get; set; } = new List<Columns>();
        public string StatsWhereFilter { get; set; }
        public string DescriptionAi { get; set; }
        public string StatsSource { get; set; }
        public string ExternalId { get; set; }
        public int LinkedSourceId { get; set; }
        public DateTime DescriptionAiCreationDate { get; set; }
        public string DescriptionAiBy { get; set; }
        public string EmbedUrl { get; set; }
        public string Url { get; set; }
        public virtual ICollection<UniqueConstraints> UniqueConstraints { get; set; } = new List<UniqueConstraints>();
        /// <summary>
        /// The last query, user update and load times and the query and update counts are all
        /// nullable, so each can be left empty.
        /// </summary>
        public DateTime? LastQueryDatetime { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public virtual ICollection<TablesStats> TablesStats { get; set; } = new List<TablesStats>();
        public long? NumberOfUserQueries { get; set; }
        public long? NumberOfUserUpdates { get; set; }
    }
}
