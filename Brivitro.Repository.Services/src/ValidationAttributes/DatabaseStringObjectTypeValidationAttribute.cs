/*
 * Accepts only non-empty strings whose parsed object type is table-like, report-like or
 * procedure-like; any non-string, null or empty value fails.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.ValidationAttributes;

public class DatabaseStringObjectTypeValidationAttribute : ValidationAttribute
{
    public override bool IsValid(object value)
    {
        if (value is not string objectType || string.IsNullOrEmpty(objectType))
        {
            return false;
        }

        // Uppercasing first means inputs that differ only in letter case reach StringToType as the
        // same string.
        var type = SharedObjectTypeEnum.StringToType(objectType.ToUpper());

        return SharedObjectTypeEnum.IsTableLikeObject(type) || SharedObjectTypeEnum.IsReportLikeObject(type) || SharedObjectTypeEnum.IsProcedureLikeObject(type);
    }
}
