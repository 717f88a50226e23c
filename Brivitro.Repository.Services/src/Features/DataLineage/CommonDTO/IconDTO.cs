/*
 * Holds a node's icon type, source and state; NodeDTOBuilder leaves State unset.
 */
namespace Brivitro.Repository.Services.Features.DataLineage.CommonDTO;

public class IconDTO
{
    public string Type { get; set; }
    public string Source { get; set; }
    public string State { get; set; }
}
