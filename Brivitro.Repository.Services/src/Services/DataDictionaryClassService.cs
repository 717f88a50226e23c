/*
 * Maps a data dictionary tree node's database type to its object class. The result carries the
 * class's string value and its singular display name, with both derived from the same resolved
 * type.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Services;
public class DataDictionaryClassService : ClassService
{
    public ValueNameDTO GetNodeClass(string databaseType)
    {
        var type = ObjectTypeEnum.DataDictionaryTreeTypeToClass(databaseType);

        var result = new ValueNameDTO();
        result.Value = SharedObjectTypeEnum.TypeToString(type);
        result.DisplayName = SharedObjectTypeEnum.TypeToStringForSingle(type);

        return result;
    }
}
