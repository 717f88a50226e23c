/*
 * Describes a data lineage object row as mutable properties. It is keyed by an object id and
 * carries naming, definition and title text, an optional object type and a required user-type
 * source.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDataLineageObjectRow
    {
        int ObjectId { get; set; }
        string Schema { get; set; }
        string Name { get; set; }
        string ExternalId { get; set; }
        SharedObjectTypeEnum.ObjectType? Type { get; set; }
        string Definition { get; set; }
        string Title { get; set; }
        UserTypeEnum.UserType Source { get; set; }
    }
}
