/*
 * Authorizes domain deletion by pairing the command's DomainId with the domain object type string
 * and requiring the caller to hold the DocumentationEdit role on that object. The pair is wrapped
 * in a completed task because building it needs no lookup.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Shared.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Domains.Commands.DeleteDomain;

internal class DeleteDomainCommandAuthorizer : PermissionAuthorizer<DeleteDomainCommand>
{
    public DeleteDomainCommandAuthorizer()
    {
        {
            string domainType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
            RequireFor(command => Task.FromResult(new ObjectIdWithType(command.DomainId, domainType)))
                .Role(RoleActionType.RoleAction.DocumentationEdit);
        }
    }
}
