/*
 * Holds single-letter codes for keyword types and keyword object types. Because they are const,
 * their values are compiled into every assembly that references them.
 */
namespace Brivitro.Persistence.Features.Keywords.Common
{
    public static class KeywordsConstants
    {
        /// <summary>
        /// The only keyword-type code; the other five are keyword object-type codes.
        /// </summary>
        public const string NOT_FROM_TITLE_OR_NAME_KEYWORD_TYPE = "X";

        public const string TABLE_KEYWORD_OBJECT_TYPE = "T";
        public const string COLUMN_KEYWORD_OBJECT_TYPE = "C";
        public const string GLOSSARY_ENTRY_KEYWORD_OBJECT_TYPE = "G";
        public const string REPORT_COLUMN_KEYWORD_OBJECT_TYPE = "F";
        public const string REPORT_KEYWORD_OBJECT_TYPE = "R";
    }
}
