/*
 * Maps a NetSuite result row to a synchronization record. The constructor stores the custom-field
 * list and the database name, then the Initialize override reads the row's columns. It finishes
 * with the parameterless custom-field initialization, not the reader-based one.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForNetSuiteObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationForNetSuiteObject()
        {
        }

        public ObjectSynchronizationForNetSuiteObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.DatabaseName = databaseName;
            Initialize(data);
        }
        #endregion
        #region Initializing

        /// <summary>
        /// Schema is always empty and Language is always null. DatabaseName is never read from the
        /// row, so the constructor argument stays in place.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.Schema = string.Empty;
            this.Name = data.Field<string>("name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = data.Field<string>("definition");
            this.Language = null;
            base.Initialize();
        }

        #endregion
    }
}
