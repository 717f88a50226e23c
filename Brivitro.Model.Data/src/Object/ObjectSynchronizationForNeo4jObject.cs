/*
 * Builds a synchronization record from a Neo4jObject. The constructor stores the database name.
 * Initialize then copies name, type, subtype, schema and description, and runs the parameterless
 * custom-field initialization from CustomFieldsData.
 */
using System;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Neo4j;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForNeo4jObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationForNeo4jObject()
        {
        }

        public ObjectSynchronizationForNeo4jObject(Neo4jObject data, string databaseName)
        {
            this.DatabaseName = databaseName;
            this.Initialize(data);
        }
        #endregion
        #region Initializing

        /// <summary>
        /// No reader is involved here, so only these five properties come from data. This class
        /// never assigns Definition, the dates or Language.
        /// </summary>
        public new void Initialize(Neo4jObject data)
        {
            this.Name = data.Name;
            this.Type = data.Type;
            this.Subtype = data.Subtype;
            this.Schema = data.Schema;
            this.Description = data.Description;
            base.Initialize();
        }

        #endregion
    }
}
