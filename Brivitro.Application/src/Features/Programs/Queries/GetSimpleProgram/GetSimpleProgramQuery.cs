/*
 * Query asking for the simple projection of one program, identified by its integer id.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetSimpleProgram;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

public record GetSimpleProgramQuery(int Id) : IQueryRequest<SimpleProgramResponse>;
