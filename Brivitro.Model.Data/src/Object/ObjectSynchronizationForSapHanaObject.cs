/*
 * Adds a Title to the standard reader-based initialization for SAP HANA rows. A private Initialize
 * hides the public override and calls it after reading the title column.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForSapHanaObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationForSapHanaObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            this.DatabaseName = databaseName;
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }
        #endregion
        #region Initializing

        /// <summary>
        /// An empty title becomes null. The base reader initialization assigns DatabaseName from
        /// the database_name column, replacing the constructor value.
        /// </summary>
        private new void Initialize(DbDataReader data)
        {
            string title = data.Field<string>("title");
            this.Title = !string.IsNullOrEmpty(title) ? title : null;
            base.Initialize(data);
        }

        #endregion
    }
}
