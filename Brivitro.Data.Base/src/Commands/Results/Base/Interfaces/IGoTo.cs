/*
 * Lets a result row describe the object it leads to, so navigation code can find it by
 * documentation, id and type.
 */
namespace Brivitro.Data.Base.Commands.Results.Base.Interfaces
{
    public interface IGoTo
    {
        int? DocumentationId { get; }
        int ObjectId { get; }
        string ObjectType { get; }
        string ObjectSubtype { get; }
        string ObjectSource { get; }
        string FullName { get; }
    }
}
