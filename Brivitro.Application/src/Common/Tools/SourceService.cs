/*
 * Wraps a source string as a value/display-name pair, keeping the raw string as the value and
 * mapping it through the user-type enum for display.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Tools;

public class SourceService
{
    public static ValueNameDTO GetSource(string source)
    {
        return new ValueNameDTO
        {
            Value = source,
            DisplayName = UserTypeEnum.TypeToDisplayName(UserTypeEnum.ObjectToType(source))
        };
    }
}
