/*
 * Creates a domain and sets up its related records. It first asks the mediator for the default
 * workflow status for the domain's subtype. It then inserts the domain with that status and saves
 * it. Only after that save does it pass the entity's DomainId to the status history, follower and
 * default permission writes. Saving first means any database-generated DomainId is on the entity
 * before those calls use it.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.UseCases.GetDefaultWorkflowStatus;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services.Commands
{
    using Brivitro.Repository.EntityFrameworkModel.Context;
    using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
    using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

    /// <summary>
    /// Writes domain records through the EF Core context, and hands the follow-up records to
    /// injected services that share no state beyond the new domain's id.
    /// </summary>
    public class DomainCommandService : IDomainCommandService
    {
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly IPermissionsWriteService permissionsWriteService;
        private readonly IFollowingAttachService followingAttachService;
        private readonly IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService;
        private readonly IMediator mediator;

        public DomainCommandService(
            RepositoryDbContext repositoryContext, 
            IPermissionsWriteService permissionsWriteService, 
            IFollowingAttachService followingAttachService, 
            IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService,
            IMediator mediator)
        {
            repositoryDbContext = repositoryContext;
            this.permissionsWriteService = permissionsWriteService;
            this.followingAttachService = followingAttachService;
            this.workflowStatusHistoryCommandService = workflowStatusHistoryCommandService;
            this.mediator = mediator;
        }
        
        public async Task<int> AddAsync(DomainCreateDTO domainCreateDTO, CancellationToken cancellationToken)
        {
            // The status is looked up before the entity is built because the domain needs
            // WorkflowStatusId when it is inserted; the whole status object is kept for the
            // history write below.
            var defaultStatus = await GetDefaultWorkflowStatus(domainCreateDTO.Type, cancellationToken);
            var domain = new Domains
            {
                Title = domainCreateDTO.Name,
                Type = DomainType.TypeToString(domainCreateDTO.Type),
                WorkflowStatusId = defaultStatus.WorkflowStatusId,
            };
            
            await repositoryDbContext.Domains.AddAsync(entity: domain, cancellationToken: cancellationToken);
            // This save has to come before the next three calls, since each of them is keyed on
            // domain.DomainId.
            await repositoryDbContext.SaveChangesAsync(cancellationToken: cancellationToken);

            // The history entry reuses the same default status the domain was created with, so
            // history and the stored WorkflowStatusId start out matching.
            await workflowStatusHistoryCommandService.Add(objectType: SharedObjectTypeEnum.ObjectType.Domain, objectId: domain.DomainId, status: defaultStatus);

            await followingAttachService.SaveFollower(objectType: FollowingObjectTypeEnum.FollowingObjectType.Domain,
                                                      objectId: domain.DomainId);

            // The new domain's id is passed as domainId, with ObjectType.Domain marking that the
            // container is the domain itself.
            await permissionsWriteService.AddDefaultPermissionToContainerAsync(domainId: domain.DomainId, objectType: SharedObjectTypeEnum.ObjectType.Domain);

            return domain.DomainId;
        }
        
        /// <summary>
        /// Builds a GetDefaultWorkflowStatusQuery for ObjectType.Domain narrowed by the given
        /// subtype, sends it through MediatR with the caller's token, and returns the Value of the
        /// result.
        /// </summary>
        private async Task<WorkflowStatuses> GetDefaultWorkflowStatus(DomainType.DomainTypeEnum domainType, CancellationToken cancellationToken)
        {
            var query = new GetDefaultWorkflowStatusQuery
            {
                ObjectType = SharedObjectTypeEnum.ObjectType.Domain, 
                DomainSubtype = domainType
            };
                
            var result = await mediator.Send(query, cancellationToken);
            return result.Value;
        }
    }
}
