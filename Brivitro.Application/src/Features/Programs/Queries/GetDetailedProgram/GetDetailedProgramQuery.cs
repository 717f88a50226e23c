/*
 * Query asking for the detailed view of one program, selected by its id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

namespace Brivitro.Application.Features.Programs.Queries.GetDetailedProgram;

public record GetDetailedProgramQuery(int Id) : IQueryRequest<DetailedProgramResponse>;
