/*
 * Holds settable data about a linked term: its documentation id and title, the term id, type and
 * title, and a plain-text description. Both ids are nullable.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IObjectForDataLinkData
    {
        int? DataLinkTermDocumentationId { get; set; }
        string DataLinkTermDocumentationTitle { get; set; }
        int? DataLinkTermId { get; set; }
        string DataLinkTermType { get; set; }
        string DataLinkTermTitle { get; set; }
        string DataLinkTermDescriptionPlain { get; set; }
    }
}
