/*
 * Mutable contract for a data object's identity, name, schema, status and descriptive text, with a
 * getter and setter on every property.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    [System.Obsolete("Duplicated by IBaseDataObject")]
    public interface IExtendedBaseDataObject
    {
        int DatabaseId { get; set; }

        /// <summary>
        /// Nullable, so an unset value can be told apart from true and false.
        /// </summary>
        bool? DatabaseMultipleSchemas { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        string ObjectType { get; set; }

        string Schema { get; set; }

        string Source { get; set; }

        string Status { get; set; }

        string Subtype { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        string Definition { get; set; }
    }
}
