/*
 * A shared identity and naming contract, so result rows with different columns can be identified
 * and shown the same way.
 */
namespace Brivitro.Data.Base.Commands.Results.Base.Interfaces
{
    public interface IBasicData
    {
        int? Id { get; set; }
        string Name { get; set; }
        string Title { get; set; }
        string Source { get; set; }
        string NameFormatted { get; }
    }
}
