/*
 * Turns type strings into value and display-name pairs, one method for data dictionary folders and
 * one for database types.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Databases.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Services
{
    public class DataDictionaryTypeService : TypeService, IDataDictionaryTypeService
    {
        public ValueNameDTO GetFolderType(string objectClass)
        {
            // Value is re-serialized from the parsed type rather than copied from the input, and
            // the display name uses the menu wording.
            var type = SharedObjectTypeEnum.StringToType(objectClass);

            var result = new ValueNameDTO();
            result.Value = SharedObjectTypeEnum.TypeToString(type);
            result.DisplayName = SharedObjectTypeEnum.TypeToStringForMenu(type);

            return result;
        }

        public ValueNameDTO GetDatabaseType(string objectType)
        {
            // Here Value keeps the caller's string unchanged; only the display name is derived
            // from the parsed type.
            var type = DatabaseTypeEnum.StringToType(objectType);

            var result = new ValueNameDTO();
            result.Value = objectType;
            result.DisplayName = SharedDatabaseTypeEnum.TypeToStringForDisplay(type);

            return result;
        }
    }
}
