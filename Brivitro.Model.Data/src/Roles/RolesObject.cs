/*
 * Maps one role row (id, name, description, audit columns and an optional source id) from a
 * DbDataReader. It has the same shape as the role-action mapping, with name and description in
 * place of the action columns.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Roles
{
    public class RolesObject : IInitializable
    {
        public int RoleId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        public RolesObject()
        { }

        public RolesObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Column names must match the query exactly. source_id is the only column read into a
        /// nullable type, so it alone can hold no value.
        /// </summary>
        public void Initialize(DbDataReader dataRow)
        {
            RoleId = dataRow.Field<int>("role_id");
            Name = dataRow.Field<string>("name");
            Description = dataRow.Field<string>("description");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
        }
    }
}
