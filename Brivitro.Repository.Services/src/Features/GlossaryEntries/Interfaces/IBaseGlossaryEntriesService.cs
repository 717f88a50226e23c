/*
 * Declares the entry listing shared by both entry services that extend it. It lists entries under
 * one id, filtered and offset-limited through the entry filter enum, for a linked object class
 * string.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface IBaseGlossaryEntriesService : IObjectCustomFields
{
    /// <summary>
    /// Here the parameters have no default, so every caller must supply them.
    /// </summary>
    Task<CollectionDTO<GlossaryEntryDTO>> GetObjectsAsync(int id, OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters,
        string linkedObjectClass, CancellationToken ct = default);
}
