/*
 * Describes a named mask pattern: a settable Id, read-only mask and data-type strings, and column,
 * title and description flags.
 */
namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificationMaskPattern
    {
        int Id { get; set; }
        string MaskName { get; }
        string Mask { get; }
        string DataTypes { get; }
        bool IsColumn { get; }
        bool IsTitle { get; }
        bool IsDescription { get; }
    }
}
