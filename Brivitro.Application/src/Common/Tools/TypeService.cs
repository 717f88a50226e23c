/*
 * Turns an object type string and subtype string into a ValueNameDTO holding a value and a display
 * name. Database and Reporting classes go to DbmsService. Area, Domain, Column and Lookup build
 * their names directly. Any other type is parsed into enums and converted back to its canonical
 * subtype string and singular name.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Tools
{
    public class TypeService
    {
        public static ValueNameDTO GetType(string objectType, string objectSubType, string objectSubtypeName = null)
        {
            if (objectType == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database) ||
                objectType == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting))
                return DbmsService.GetDbms(objectSubType);
            else if (objectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
                return new ValueNameDTO(objectSubType, CreateAreaTypeDisplayName(objectType));
            else if (objectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain))
                return new ValueNameDTO(objectSubType, CreateDomainTypeDisplayName(objectType, objectSubType));
            else if (objectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column))
                return new ValueNameDTO(objectSubType, objectSubtypeName ?? objectSubType);
            else if (objectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup))
                return new ValueNameDTO(objectSubType, SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.ObjectType.Lookup));

            // Parsing and converting back gives the canonical subtype string in place of the text
            // that was passed in.
            SharedObjectTypeEnum.ObjectType? curObjType = SharedObjectTypeEnum.StringToType(objectType);
            SharedObjectSubtypeEnum.ObjectSubtype? curObjSubtype = SharedObjectSubtypeEnum.StringToType(curObjType, objectSubType);

            return new ValueNameDTO(SharedObjectSubtypeEnum.TypeToString(curObjType, curObjSubtype), SharedObjectSubtypeEnum.TypeToStringForSingle(curObjType, curObjSubtype));
        }

        private static string CreateAreaTypeDisplayName(string objectType)
        {
            // Keeps the first character and lowercases the rest, so "AREA" becomes "Area".
            return string.Concat(objectType[0], objectType[1..].ToLower());
        }

        private static string CreateDomainTypeDisplayName(string objectType, string objectSubType)
        {
            string displayName = string.Empty;
            // A blank subtype gives an empty display name. Otherwise, objectType "DOMAIN" with
            // subtype "BUSINESS" gives "Business Domain".
            if (!string.IsNullOrWhiteSpace(objectSubType))
                displayName = string.Concat(objectSubType[0].ToString(), objectSubType[1..].ToLower(), " ", objectType[0].ToString(), objectType[1..].ToLower());

            return displayName;
        }
    }
}
