/*
 * Maps a subtype count row to a filter item. TypeService resolves the value and display name from
 * the row's type, subtype and subtype name, while Type, IconId and Count are copied from the row.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class SubtypeFilterDTO
{
    public string DisplayName { get; private set; }
    public string Subtype { get; private set; }
    public string Type { get; private set; }
    public int? IconId { get; private set; }
    public int Count { get; private set; }

    public SubtypeFilterDTO(SubtypeFilter model)
    {
        Count = model.Count;
        var subtype = TypeService.GetType(model.Type, model.Subtype, model.SubtypeName);
        Subtype = subtype.Value;
        Type = model.Type;
        DisplayName = subtype.DisplayName;
        IconId = model.IconId;
    }
}
