/*
 * Extends BaseDataObject and implements IDataLineageTableObject with database title, base name,
 * source, subtype, external id and location read from one reader row. Initialize fills these six
 * properties first and then passes the same row to the base initializer, so the inherited part is
 * filled from the same record.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableByDatabaseIdObject : BaseDataObject, IDataLineageTableObject
    {
        public string DatabaseTitle { get; set; }
        public string BaseName { get; set; }
        public string Source { get; set; }
        public string Subtype { get; set; }
        public string ExternalId { get; set; }
        public string Location { get; set; }

        #region constructors

        public TableByDatabaseIdObject()
        {

        }

        public TableByDatabaseIdObject(DbDataReader data)
        {
            Initialize(data);
        }

        #endregion

        #region initialization

        public override void Initialize(DbDataReader data)
        {
            DatabaseTitle = data.Field<string>("database_title");
            BaseName = data.Field<string>("base_name");
            Source = data.Field<string>("source");
            Subtype = data.Field<string>("subtype");
            ExternalId = data.Field<string>("external_id");
            Location = data.Field<string>("location");

            base.Initialize(data);
        }

        #endregion
    }
}
