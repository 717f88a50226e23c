/*
 * Describes a foreign key column paired with a primary key column for the ERD. Each side has
 * settable id, path, name and title, plus three read-only full-name forms: plain, formatted and
 * HTML.
 */
namespace Brivitro.Shared.Tools.ERD
{
    public interface IColumn
    {
        int ColumnFkId { get; set; }
        string ColumnFkPath { get; set; }
        string ColumnFkName { get; set; }
        string ColumnFkTitle { get; set; }
        string ColumnFkFullName { get; }
        string ColumnFkFullNameFormatted { get; }
        string ColumnFkFullNameFormattedForHtml { get; }

        int ColumnPkId { get; set; }
        string ColumnPkPath { get; set; }
        string ColumnPkName { get; set; }
        string ColumnPkTitle { get; set; }
        string ColumnPkFullName { get; }
        string ColumnPkFullNameFormatted { get; }
        string ColumnPkFullNameFormattedForHtml { get; }
    }
}
