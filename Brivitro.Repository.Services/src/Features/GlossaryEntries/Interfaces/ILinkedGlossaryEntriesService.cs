/*
 * Adds a hierarchy read of entries to the base listing, for one object given by id plus shared
 * object type.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface ILinkedGlossaryEntriesService : IBaseGlossaryEntriesService, IObjectCustomFields
{
    /// <summary>
    /// Names the object by enum type, whereas the inherited listing uses a class string.
    /// </summary>
    Task<CollectionDTO<GlossaryEntryDTO>> GetHierarchyByParentIdAsync(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
}
