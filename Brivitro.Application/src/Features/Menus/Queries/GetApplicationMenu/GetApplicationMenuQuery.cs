/*
 * Empty query request, carrying no parameters, that is answered with a GetApplicationMenuResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Menus.Queries.GetApplicationMenu;

public record GetApplicationMenuQuery : IQueryRequest<GetApplicationMenuResponse>
{
}
