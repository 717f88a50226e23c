/*
 * Result of the assign command, holding the objects the handler found were not updated, via the
 * shared StewardHub response base.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.StewardHub.Responses;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;

public class AssignUserCFToObjectsCommandResponse : BaseStewardHubCommandResponse<ObjectIdWithType>
{
    public AssignUserCFToObjectsCommandResponse(IEnumerable<ObjectIdWithType> objects)
        : base(objects)
    {
    }
}
