/*
 * Describes a column by its name, data type, path and title, all read-only strings.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IColumnBase
    {
        string Name { get; }
        string DataType { get; }
        string Path { get; }
        string Title { get; }
    }
}
