/*
 * Read-only pair naming a linked object by its type and numeric id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ILink
    {
        string ObjectType { get; }
        int ObjectId { get; }
    }
}
