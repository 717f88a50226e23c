/*
 * Describes one diagram node for the client: either a database group (IsGroup true) or an object
 * whose Group holds its group's key. NodeDTOBuilder leaves HasInflow and HasOutflow false.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DataLineage.CommonDTO;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;

public class NodeDTO
{
    public string Key { get; set; }
    public bool IsGroup { get; set; }
    public string DisplayName { get; set; }
    public string Group { get; set; }
    public int ObjectId { get; set; }
    public IconDTO Icon { get; set; }
    public bool IsCurrentObject { get; set; }
    public ValueNameDTO ObjectClass { get; set; }
    public ValueNameDTO ObjectType { get; set; }
    public ValueNameDTO Source { get; set; }
    public bool HasInflow { get; set; }
    public bool HasOutflow { get; set; }
}
