using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetGlossaryEntries;

/// <summary>
/// Represents a query to retrieve glossary entries for a data set.
/// </summary>
public record GetDataSetGlossaryEntriesQuery(int Id)
    : IQueryRequest<CollectionResponse<SimpleGlossaryEntryResponse>>;
