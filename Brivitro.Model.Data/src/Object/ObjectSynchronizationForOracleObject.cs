/*
 * Maps an Oracle catalog row to a synchronization record. Name, schema, type, dates and definition
 * are read directly, then the reader goes to InitializeForOracle, which runs only the custom-field
 * part of reader initialization.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForOracleObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationForOracleObject()
        {
        }

        /// <summary>
        /// The base constructor calls Initialize(data), which dispatches to the override below. So
        /// the row is read once with an empty custom-field list, then this body reads it again with
        /// the caller's list.
        /// </summary>
        public ObjectSynchronizationForOracleObject(DbDataReader data, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields) : base(data, new SynchronizeCustomFieldData[] { })
        {
            this.DatabaseName = databaseName;
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }
        #endregion
        #region Initializing

        /// <summary>
        /// No DatabaseName column is read on this path; that value comes only from the constructor.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = data.Field<string>("definition");
            this.CreateDate = data.Field<DateTime?>("create_date");
            this.ModifyDate = data.Field<DateTime?>("modify_date");

            this.InitializeForOracle(data);
        }

        #endregion
    }
}
