/*
 * Extends object id and type with an optional container id, plus container class, subtype, source
 * and full name strings.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IGoTo: IObjectIdAndType
    {
        int? ContainerId { get; }
        string ContainerClass { get; }
        string ObjectSubtype { get; }
        string ObjectSource { get; }
        string FullName { get; }
    }
}
