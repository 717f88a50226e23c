/*
 * Supplies database type and database class, both as plain read-only strings.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDocumentationIconConvertible
    {
        string DatabaseType { get; }
        string DatabaseClass { get; }
    }
}
