/*
 * Builds a value/display-name pair from an object class string. The database and reporting classes
 * take their display text from the database-class enum, and any other string takes it from the
 * object-type enum.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Tools;

public class ClassService
{
    public static ValueNameDTO GetClass(string objectClass)
    {
        var classForResponse = new ValueNameDTO();

        // A null class yields an empty pair instead of reaching the enum lookups.
        if (objectClass == null)
            return classForResponse;

        if (objectClass.Equals(SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database))
            || objectClass.Equals(SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting)))
        {
            classForResponse.Value = objectClass;
            classForResponse.DisplayName = SharedDatabaseClassEnum.TypeToStringForDisplay(SharedDatabaseClassEnum.StringToType(objectClass, true));
        }
        else
        {
            classForResponse.Value = objectClass;
            classForResponse.DisplayName = SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.StringToType(objectClass));
        }
        
        return classForResponse;
    }
}
