/*
 * Turns a database type string into a value/display-name pair. Null gives an empty pair; otherwise
 * the raw string is kept as the value and the parsed type supplies the display name.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Tools;

public class DbmsService
{
    public static ValueNameDTO GetDbms(string dbms)
    {
        var dbmsForResponse = new ValueNameDTO();

        if (dbms == null)
            return dbmsForResponse;
        
        var dbmsType = SharedDatabaseTypeEnum.StringToType(dbms); 
            
        dbmsForResponse.Value = dbms;
        dbmsForResponse.DisplayName = SharedDatabaseTypeEnum.TypeToStringForDisplay(dbmsType);
        
        return dbmsForResponse;
    }
}
