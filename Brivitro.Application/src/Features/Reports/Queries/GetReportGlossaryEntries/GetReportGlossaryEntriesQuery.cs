/*
 * Defines the request for one report's glossary entries, selected by Id and answered as a
 * collection of simple glossary entry responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.Reports.Queries.GetReportGlossaryEntries
{
    public record GetReportGlossaryEntriesQuery(int Id) : 
        IQueryRequest<CollectionResponse<SimpleGlossaryEntryResponse>>;
}
