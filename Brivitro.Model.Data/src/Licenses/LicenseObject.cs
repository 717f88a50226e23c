/*
 * Holds one license row: login and key, the two hosts with each one's last login time, creation
 * and modification dates with their authors, offline and deleted flags, and an email and name. It
 * is filled from a DbDataReader either through the data constructor or by calling Initialize after
 * the parameterless constructor.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Licenses
{
    public class LicenseObject : IInitializable
    {
        public int LicenseId { get; set; }
        public string Login { get; set; }
        public string Key { get; set; }
        public string Host { get; set; }
        public string Host2 { get; set; }
        /// <summary>
        /// Host1LastLogin pairs with Host and Host2LastLogin with Host2; both are nullable.
        /// </summary>
        public DateTime? Host1LastLogin { get; set; }
        public DateTime? Host2LastLogin { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Nullable, like Deleted, so each flag has three states rather than two.
        /// </summary>
        public bool? IsOffline { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public bool? Deleted { get; set; }

        public LicenseObject() { }

        public LicenseObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            LicenseId = data.Field<int>("license_id");
            Login = data.Field<string>("login");
            Key = data.Field<string>("Key");
            Host = data.Field<string>("host");
            Host2 = data.Field<string>("host2");
            Host1LastLogin = data.Field<DateTime?>("host1_last_login");
            Host2LastLogin = data.Field<DateTime?>("host2_last_login");
            CreationDate = data.Field<DateTime>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            LastModificationDate = data.Field<DateTime>("last_modification_date");
            ModifiedBy = data.Field<string>("modified_by");
            IsOffline = data.Field<bool?>("is_offline");
            Email = data.Field<string>("email");
            Name = data.Field<string>("name"); 
            Deleted = data.Field<bool?>("deleted"); 
        }
    }
}
