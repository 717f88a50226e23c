/*
 * Maps a platform count row to a filter item. The type comes from the row's DataSourceType via
 * ClassService, the subtype from its DatabaseType via DbmsService, and the count is copied.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class PlatformFilterDTO
{
    public ValueNameDTO PlatformType { get; private set; }
    public ValueNameDTO PlatformSubtype { get; private set; }
    public int Count { get; private set; }

    public PlatformFilterDTO(PlatformFilter model)
    {
        Count = model.Count;
        PlatformSubtype = DbmsService.GetDbms(model.DatabaseType);
        PlatformType = ClassService.GetClass(model.DataSourceType);
    }
}
