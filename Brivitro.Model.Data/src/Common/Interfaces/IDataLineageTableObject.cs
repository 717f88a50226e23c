/*
 * Holds a data lineage table object as settable fields. Object type and source are stored as
 * strings rather than enum values.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDataLineageTableObject
    {
        string ObjectType { get; set; }
        int Id { get; set; }
        string Schema { get; set; }
        string Name { get; set; }
        string ExternalId { get; set; }
        string Source { get; set; }
    }
}
