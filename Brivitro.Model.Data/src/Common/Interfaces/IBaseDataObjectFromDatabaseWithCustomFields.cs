/*
 * Groups settable details of a database: host, id, type, title, name, and three nullable flags for
 * multiple schemas and schema display.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IBaseDataObjectFromDatabaseWithCustomFields
    {
        string Host { get; set; }
        int DatabaseId { get; set; }
        string DatabaseType { get; set; }
        string DatabaseTitle { get; set; }
        bool? DatabaseMultipleSchemas { get; set; }
        bool? DatabaseDatabaseShowSchema { get; set; }
        bool? DatabaseShowSchemaOverride { get; set; }
        string DatabaseName { get; set; }
    }
}
