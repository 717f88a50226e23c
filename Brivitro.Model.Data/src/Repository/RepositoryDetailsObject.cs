/*
 * Describes one installed repository version entry. Its install, creation and last-change audit
 * fields are read from a DbDataReader row, and then the base RepositoryObject reads its own
 * columns from the same row.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Repository {
    /// <summary>
    /// The debugger shows Version, Update and Release joined by dots, for example 10.2.3. This
    /// class declares none of the three, so they come from the base.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Version}.{Update}.{Release}")]
    public class RepositoryDetailsObject : RepositoryObject, IInitializable {
        public int VersionEntryId { get; set; }

        public bool? Stable { get; set; }

        public DateTime? InstallationDate { get; set; }

        public string InstalledBy { get; set; }

        public DateTime? CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public RepositoryDetailsObject()
        { }

        /// <summary>
        /// Initialize is an override, so a subclass's own override runs from this constructor
        /// before that subclass's constructor body.
        /// </summary>
        public RepositoryDetailsObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            VersionEntryId = data.Field<int>("version_entry_id");
            Stable = data.Field<bool?>("stable");
            InstallationDate = data.Field<DateTime?>("installation_date");
            InstalledBy = data.Field<string>("installed_by");

            CreationDate = data.Field<DateTime?>("creation_date");
            CreatedBy = data.Field<string>("created_by");

            LastModificationDate = data.Field<DateTime?>("last_modification_date");
            ModifiedBy = data.Field<string>("modified_by");

            base.Initialize(data);
        }
    }
}
