/*
 * Creation and last modification timestamps, each with the user name recorded for it, shared by
 * several entities here.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IMetadata
    {
        DateTime CreationDate { get; set; }
        DateTime LastModificationDate { get; set; }
        string CreatedBy { get; set; }
        string ModifiedBy { get; set; }
    }
}
