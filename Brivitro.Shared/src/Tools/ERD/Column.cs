/*
 * Holds one foreign-key and primary-key column pair of a diagram link: ids, paths, names and
 * titles for each side. Each side also exposes three computed display names built by ColumnNames.
 * LinkJoins reads these, picking the plain, color-tagged or HTML form from its flags.
 */
namespace Brivitro.Shared.Tools.ERD
{
    public class Column : IColumn
    {
        // FK
        public int ColumnFkId { get; set; }
        public string ColumnFkPath { get; set; }
        public string ColumnFkName { get; set; }
        public string ColumnFkTitle { get; set; }
        /// <summary>
        /// Computed on every read, so later changes to path or name show up without rebuilding the
        /// object.
        /// </summary>
        public string ColumnFkFullName => ColumnNames.GetFullName(ColumnFkPath, ColumnFkName);
        public string ColumnFkFullNameFormatted => ColumnNames.GetFullNameFormatted(ColumnFkPath, ColumnFkName);
        /// <summary>
        /// The title is escaped and appended in parentheses only when non-empty, e.g. path "addr",
        /// name "city", title "Town" gives a grey "addr." span, then "city (Town)".
        /// </summary>
        public string ColumnFkFullNameFormattedForHtml => ColumnNames.GetFullNameFormattedForHtml(ColumnFkPath, ColumnFkName, ColumnFkTitle);

        // PK
        public int ColumnPkId { get; set; }
        public string ColumnPkPath { get; set; }
        public string ColumnPkName { get; set; }
        public string ColumnPkTitle { get; set; }
        public string ColumnPkFullName => ColumnNames.GetFullName(ColumnPkPath, ColumnPkName);
        public string ColumnPkFullNameFormatted => ColumnNames.GetFullNameFormatted(ColumnPkPath, ColumnPkName);
        public string ColumnPkFullNameFormattedForHtml => ColumnNames.GetFullNameFormattedForHtml(ColumnPkPath, ColumnPkName, ColumnPkTitle);

        public Column(int columnFkId, string columnFkPath, string columnFkName, string columnFkTitle, int columnPkId, string columnPkPath, string columnPkName, string columnPkTitle)
        {
            ColumnFkId = columnFkId;
            ColumnFkPath = columnFkPath;
            ColumnFkName = columnFkName;
            ColumnFkTitle = columnFkTitle;
            ColumnPkId = columnPkId;
            ColumnPkPath = columnPkPath;
            ColumnPkName = columnPkName;
            ColumnPkTitle = columnPkTitle;
        }
    }
}
