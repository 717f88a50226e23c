/*
 * Request for one glossary entry by its Id, answered with a SimpleGlossaryEntryResponse result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Queries.GetSimpleGlossaryEntry;

public record GetSimpleGlossaryEntryQuery(int Id) : IQueryRequest<SimpleGlossaryEntryResponse>;
