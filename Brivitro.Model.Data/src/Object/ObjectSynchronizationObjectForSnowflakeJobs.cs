/*
 * Maps a Snowflake listing row to a synchronization record typed as a Job. It reads name,
 * schema_name, database_name, comment and id, then runs the parameterless custom-field
 * initialization.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationObjectForSnowflakeJobs : ObjectSynchronizationObject
    {
        /// <summary>
        /// The Job type and subtype strings are computed once for the class and shared by every
        /// instance.
        /// </summary>
        private static readonly string type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Job);
        private static readonly string subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Job, SharedObjectSubtypeEnum.ObjectSubtype.Job);
        
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationObjectForSnowflakeJobs(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }
        #endregion

        #region Initializing

        /// <summary>
        /// ModifyDate, Definition and Language are never assigned on this path.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema_name");
            this.DatabaseName = data.Field<string>("database_name");

            this.Type = type;
            this.Subtype = subtype;

            // created_on is optional and read as text. If the column is missing, or
            // DateTime.TryParse fails under the current culture, CreateDate stays unset. Parsed
            // dates below SqlDateTime.MinValue become null.
            if (data.HasColumn("created_on") && DateTime.TryParse(data.Field<string>("created_on"), out var tempDate))
            {
                CreateDate = ObjectSynchronizationObject.CheckMinimumDateTime(tempDate);
            }

			this.Description = data.Field<string>("comment");
            this.ExternalId = data.Field<string>("id");

            base.Initialize();
        }

        #endregion
    }
}
