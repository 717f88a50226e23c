/*
 * Directed link between two diagram nodes, with the endpoints given as strings in From and To.
 */
namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;

public class DataLineageLinkDTO
{
    public string From { get; set; }
    public string To { get; set; }
    public DataLineageLinkDTO(string from, string to)
    {
        From = from;
        To = to;
    }
}
