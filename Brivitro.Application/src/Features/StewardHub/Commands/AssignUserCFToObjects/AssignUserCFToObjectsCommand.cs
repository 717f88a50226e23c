/*
 * Request naming the objects, the user and the custom field to set on them; init-only properties
 * fix the values once the object is built.
 */
using System.Collections.Generic;
using LicenseEnums = Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;

public sealed class AssignUserCFToObjectsCommand : ICommandRequest<AssignUserCFToObjectsCommandResponse>
{
    public IList<ObjectIdWithType> ObjectList { get; init; }
    public int UserId { get; init; }
    public int CustomFieldId { get; init; }
}
