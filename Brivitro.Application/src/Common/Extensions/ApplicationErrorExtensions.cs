/*
 * Projects application errors to their codes and tests a sequence for a given code using exact,
 * case-sensitive string equality.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Common.Extensions;

public static class ApplicationErrorExtensions
{
    public static IEnumerable<string> Codes(this IEnumerable<ApplicationError> errors)
    {
        return errors.Select(error => error.Code);
    }

    public static bool ContainsCode(this IEnumerable<ApplicationError> errors, string code)
    {
        // Any stops at the first match; an empty sequence yields false.
        return errors.Codes().Any(existingCode => existingCode == code);
    }
}
