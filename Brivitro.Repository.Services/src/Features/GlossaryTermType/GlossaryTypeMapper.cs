/*
 * Converts glossary type codes in both directions: a missing code goes out as UNDEFINED, UNDEFINED
 * in any case comes back as null, and other codes are upper-cased.
 */
namespace Brivitro.Repository.Services.Features.GlossaryTermType
{
    public static class GlossaryTypeMapper
    {
        public const string UNDEFINED = "UNDEFINED";

        public static string MapCodeToValue(string input)
        {
            return string.IsNullOrEmpty(input) ? UNDEFINED : input.ToUpper();
        }

        public static string MapCodeToEntity(string input)
        {
            return input?.ToUpper()?.Equals(UNDEFINED) is not true ? input?.ToUpper() : null;
        }
    }
}
