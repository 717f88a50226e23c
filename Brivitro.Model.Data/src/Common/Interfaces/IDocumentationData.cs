/*
 * Carries settable database type, host, name and title. A nullable boolean for multiple schemas
 * keeps "unset" distinct from false.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDocumentationData
    {
        string DatabaseType { get; set; }
        string DatabaseHost { get; set; }
        string DatabaseName { get; set; }
        string DatabaseTitle { get; set; }
        bool? DatabaseMultipleSchemas { get; set; }
    }
}
