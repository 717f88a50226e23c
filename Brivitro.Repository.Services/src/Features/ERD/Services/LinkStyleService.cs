/*
 * Turns a stored link-style string into a value and display-name pair.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.ERD.Services
{
    public class LinkStyleService
    {
        public ValueNameDTO GetLinkStyle(string source)
        {
            var result = new ValueNameDTO();
            // Both strings below come from the parsed enum, not from source, so Value and
            // DisplayName always describe the same style.
            var type = LinkStyleEnum.ObjectToType(source);
            result.Value = LinkStyleEnum.TypeToString(type);
            result.DisplayName = LinkStyleEnum.TypeToDisplayString(type);
            return result;
        }
    }
}
