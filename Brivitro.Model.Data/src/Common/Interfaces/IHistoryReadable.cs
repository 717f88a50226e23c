/*
 * Exposes read-only identity, naming, typing and display data of an object. This includes two
 * nullable schema-visibility flags and an optional type icon id.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IHistoryReadable
    {
        int Id { get; }
        string Name { get; }
        string Schema { get; }
        bool? ShowSchema { get; }
        bool? ShowSchemaOverride { get; }
        string Title { get; }
        string ObjectType { get; }
        string Subtype { get; }
        string Source { get; }
        int? TypeIconId { get; }
    }
}
