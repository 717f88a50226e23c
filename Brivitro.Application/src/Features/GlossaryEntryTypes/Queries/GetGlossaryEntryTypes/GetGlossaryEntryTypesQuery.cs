/*
 * Parameterless request for the glossary entry types, answered with a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.GlossaryEntryTypes.Queries.GetGlossaryEntryTypes;

public record GetGlossaryEntryTypesQuery : IQueryRequest<CollectionResponse<GlossaryEntryTypeResponse>>;
