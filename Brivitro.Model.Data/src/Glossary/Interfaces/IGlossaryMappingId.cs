/*
 * Holds a settable mapping id that may be null.
 */
namespace Brivitro.Model.Data.Glossary.Interfaces
{
    public interface IGlossaryMappingId
    {
        int? MappingId { get; set; }
    }
}
