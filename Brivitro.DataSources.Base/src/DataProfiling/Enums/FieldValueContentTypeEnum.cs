/*
 * Converts content categories of field values to and from upper-case text labels. The two methods
 * are inverses over the four defined values, so "NON DISTINCT" becomes NonDistinct and back again,
 * with a space rather than an underscore.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Enums
{
    public static class FieldValueContentTypeEnum
    {
        public enum FieldValueContentType
        {
            Null,
            Empty,
            Distinct,
            NonDistinct
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "null", "Null" or "NON_DISTINCT" all give null,
        /// and so does a null input, which falls to the discard arm.
        /// </summary>
        public static FieldValueContentType? GetEnumValue(string value)
        {
            return value switch
            {
                "NULL" => FieldValueContentType.Null,
                "EMPTY" => FieldValueContentType.Empty,
                "DISTINCT" => FieldValueContentType.Distinct,
                "NON DISTINCT" => FieldValueContentType.NonDistinct,
                _ => null,
            };
        }

        /// <summary>
        /// Returns null both for a null input and for any integer cast to the enum that is not one
        /// of the four named members.
        /// </summary>
        public static string GetValue(FieldValueContentType? enumValue)
        {
            if (enumValue.HasValue)
                switch (enumValue.Value)
                {
                    case FieldValueContentType.Null: return "NULL";
                    case FieldValueContentType.Empty: return "EMPTY";
                    case FieldValueContentType.Distinct: return "DISTINCT";
                    case FieldValueContentType.NonDistinct: return "NON DISTINCT";
                }
            return null;
        }
    }
}
