/*
 * Maps a data-source-type count row to a filter item, resolving DataSourceType through
 * ClassService for its value and display name and copying the count unchanged.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class DataSourceTypeDTO
{
    public string DisplayName { get; set; }
    public string Value { get; set; }
    public int Count { get; private set; }

    public DataSourceTypeDTO(DataSourceTypeFilter model)
    {
        Count = model.Count;
        var type = ClassService.GetClass(model.DataSourceType);
        DisplayName = type.DisplayName;
        Value = type.Value;
    }
}
