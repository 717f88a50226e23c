/*
 * Reads a table row for data lineage, adding base name, subtype, source, external id and a stats
 * filter to the base object fields.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableWithSchemaByDatabaseObject : BaseDataObject, IDataLineageTableObject
    {
        public string BaseName { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string ExternalId { get; set; }
        public string StatsWhereFilter { get; set; }

        public TableWithSchemaByDatabaseObject()
        {
        }

        public TableWithSchemaByDatabaseObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// The five own columns are read first, then the base reads its shared columns from the
        /// same row. The parameterless constructor leaves all five null until this method is
        /// called.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            BaseName = data.Field<string>("base_name");
            Subtype = data.Field<string>("subtype");
            Source = data.Field<string>("source");
            ExternalId = data.Field<string>("external_id");
            StatsWhereFilter = data.Field<string>("stats_where_filter");

            base.Initialize(data);
        }
    }
}
