/*
 * Requests linking and unlinking glossary entries for one object and optional element in a single
 * command; both id lists default to empty.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;

public class LinkEntriesCommand: ILink, IObjectType
{
    public int ObjectId { get; set; }
    public string ObjectType { get; set; }
    public int? ElementId { get; set; }
    public string ElementType { get; set; }
    public IEnumerable<int> EntryIdsToLink { get; init; } = [];
    public IEnumerable<int> EntryIdsToUnlink { get; init; } = [];
}
