/*
 * Result of the link command, holding the objects the handler found were not linked, via the
 * shared StewardHub response base.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.StewardHub.Responses;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains
{
    public class LinkObjectsToDomainsCommandResponse: BaseStewardHubCommandResponse<ObjectIdWithType>
    {
       public LinkObjectsToDomainsCommandResponse(IEnumerable<ObjectIdWithType> objects):base(objects)
        {
        }
    }
}
