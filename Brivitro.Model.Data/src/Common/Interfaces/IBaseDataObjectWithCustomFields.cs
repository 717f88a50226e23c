/*
 * Combines the title, name and id interfaces with the database details interface, and adds
 * read-only Schema and ExternalId.
 */
using Brivitro.Model.Data.Interfaces;
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IBaseDataObjectWithCustomFields: ITitleName, ITitle, Brivitro.Model.Data.Interfaces.IName, IId, IBaseDataObjectFromDatabaseWithCustomFields
    {
        string Schema { get; }
        string ExternalId { get; }
    }
}
