/*
 * Requests linking and unlinking container objects for one glossary entry; both lists default to
 * empty rather than null.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;

public class LinkObjectsCommand
{
    public int EntryId { get; init; }
    public IEnumerable<ContainerLink> ObjectsToLink { get; init; } = [];
    public IEnumerable<ContainerLink> ObjectsToUnlink { get; init; } = [];
}
