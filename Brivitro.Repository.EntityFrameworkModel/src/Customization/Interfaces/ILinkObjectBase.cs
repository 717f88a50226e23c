/*
 * Name, title, object type and schema of a linked object, all read-write.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ILinkObjectBase
    {
        string Name { get; set; }
        string Title { get; set; }
        string ObjectType { get; set; }
        string Schema { get; set; }
    }
}
