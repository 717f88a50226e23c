/*
 * Fixed numeric codes from 0 to 3 for the four data types that IDataTypeService.Normalize maps
 * type names onto.
 */
namespace Brivitro.Persistence.Features.Widgets.Models;

public enum DataTypeEnum
{
    Boolean = 0,
    Number = 1,
    Date = 2,
    String = 3
}
