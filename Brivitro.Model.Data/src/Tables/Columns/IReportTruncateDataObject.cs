/*
 * Holds a settable pair of name and title strings.
 */
namespace Brivitro.Model.Data.Tables.Columns
{
    public interface IReportTruncateDataObject
    {
        string Name { get; set; }
        string Title { get; set; }
    }
}
