/*
 * Extends IMetadata with DBMS-side creation and modification dates plus source and synchronization
 * details. It repeats the four IMetadata members, and one public property in an implementing class
 * satisfies both declarations.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDatabaseObjectMetadata : IMetadata
    {
        DateTime DbmsCreationDate { get; set; }
        DateTime DbmsLastModificationDate { get; set; }
        string Source { get; set; }
        DateTime SynchronizationDate { get; set; }
        string SynchronizedBy { get; set; }
        DateTime CreationDate { get; set; }
        string CreatedBy { get; set; }
        DateTime LastModificationDate { get; set; }
        string ModifiedBy { get; set; }
    }
}
