/*
 * Reads a report-like synchronized object from a reader row, adding the external id, URLs and
 * folder id before the shared report initialization.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForInterfaceTablesReportObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForInterfaceTablesReportObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> enumerable)
        {
            Initialize(dbDataReader, enumerable);
        }

        /// <summary>
        /// Custom field definitions and report columns are set first; base.Initialize(data) runs
        /// last.
        /// </summary>
        private void Initialize(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> enumerable)
        {
            ObjectsToLoadCustomFields = enumerable;
            ExternalId = data.Field<string>("external_id");
            Url = data.Field<string>("url");
            EmbedUrl = data.Field<string>("embed_url");
            FolderExternalId = data.Field<string>("folder_external_id");
            base.Initialize(data);
        }
    }
}
