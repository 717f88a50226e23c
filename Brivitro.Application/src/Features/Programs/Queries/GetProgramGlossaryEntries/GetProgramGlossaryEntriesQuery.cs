/*
 * Request message asking for the glossary entries of the program with the given Id, answered as a
 * collection of simple glossary-entry responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramGlossaryEntries;

public record GetProgramGlossaryEntriesQuery(
        int Id) :
    IQueryRequest<CollectionResponse<SimpleGlossaryEntryResponse>>;
