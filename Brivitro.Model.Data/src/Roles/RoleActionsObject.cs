/*
 * Maps one role-to-action assignment row, with its audit columns and an optional source id, from a
 * DbDataReader into properties. The reader constructor simply runs Initialize on the current row.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Roles
{
    public class RoleActionsObject : IInitializable
    {
        public int RoleActionId { get; set; }
        public int RoleId { get; set; }
        public string ActionCode { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        public RoleActionsObject()
        { }

        public RoleActionsObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Of the value-type columns, only source_id is read into a nullable type. role_action_id,
        /// role_id and both dates go into non-nullable properties, so an unset date holds
        /// DateTime.MinValue.
        /// </summary>
        public void Initialize(DbDataReader dataRow)
        {
            RoleActionId = dataRow.Field<int>("role_action_id");
            RoleId = dataRow.Field<int>("role_id");
            ActionCode = dataRow.Field<string>("action_code");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
        }
    }
}
