/*
 * Read-only object type string; IObjectTypeSortable adds nothing further.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IObjectType
    {
        string ObjectType { get; }
    }
}
