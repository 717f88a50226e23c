/*
 * Request to link a set of objects to a set of linkable containers under one domain type; as a
 * positional record, its equality compares the two list references and the domain type.
 */
using System.Collections.Generic;
using LicenseEnums = Brivitro.LicenseShared.Licenses.Enums;
using DomainType = Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains
{
    public record LinkObjectsToDomainsCommand(
        List<ObjectIdWithType> ObjectList,
        List<ObjectIdWithType> LinkableContainerList,
        DomainType.DomainTypeEnum DomainType
    )
    : ICommandRequest<LinkObjectsToDomainsCommandResponse>;
}
