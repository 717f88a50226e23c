/*
 * Creates an area together with the records that belong to it. AddAsync validates the request,
 * looks up the domain's default workflow status, inserts the area with that status, records the
 * status in the workflow history, registers a follower for the new area and then triggers
 * permission recalculation. The steps run strictly in sequence: the history and follower steps
 * both need the id that the insert produces.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.UseCases.GetDefaultWorkflowStatus;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services.Commands;

public class AreaCommandService : IAreaCommandService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IAreaValidatorService areaValidatorService;
    private readonly IPermissionRecalculationService permissionRecalculationService;
    private readonly IFollowingAttachService followingAttachService;
    private readonly IDomainQueryService domainQueryService;
    private readonly IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService;
    private readonly IMediator mediator;

    public AreaCommandService(
        RepositoryDbContext repositoryDbContext,
        IAreaValidatorService areaValidatorService,
        IPermissionRecalculationService permissionRecalculationService,
        IFollowingAttachService followingAttachService,
        IDomainQueryService domainQueryService,
        IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService,
        IMediator mediator
    )
    {
        this.repositoryDbContext = repositoryDbContext;
        this.areaValidatorService = areaValidatorService;
        this.permissionRecalculationService = permissionRecalculationService;
        this.followingAttachService = followingAttachService;
        this.domainQueryService = domainQueryService;
        this.workflowStatusHistoryCommandService = workflowStatusHistoryCommandService;
        this.mediator = mediator;
    }

    public async Task<int> AddAsync(AreaCreateDTO cmd, CancellationToken cancellationToken)
    {
        // This call must stay first so that no area, history or follower row is written for input
        // the validator rejects.
        await areaValidatorService.ValidateCreateInputAsync(cmd, cancellationToken);

        // The status is fetched before the insert because the new row stores its WorkflowStatusId.
        EntityFrameworkModel.Models.WorkflowStatuses defaultStatus =
            await GetDefaultWorkflowStatus(cmd.DomainId, cancellationToken);

        int newAreaId = await AddAreaToDatabase(cmd, defaultStatus, cancellationToken);

        await workflowStatusHistoryCommandService.Add(SharedObjectTypeEnum.ObjectType.Area,
            newAreaId, defaultStatus);

        await followingAttachService.SaveFollower(FollowingObjectTypeEnum.FollowingObjectType.Area,
            newAreaId);

        await RecalculatePermissions(cmd);

        return newAreaId;
    }

    private async Task<EntityFrameworkModel.Models.WorkflowStatuses> GetDefaultWorkflowStatus(int domainId,
        CancellationToken cancellationToken)
    {
        // The default status depends on the type of the domain, so that type is looked up first
        // and then sent with the Area object type as a mediator query, whose Value is the status.
        var domainType = await domainQueryService.GetDomainType(domainId, cancellationToken);

        var result = await mediator.Send(new GetDefaultWorkflowStatusQuery
        {
            ObjectType = SharedObjectTypeEnum.ObjectType.Area,
            DomainSubtype = domainType
        }, cancellationToken);

        return result.Value;
    }

    private async Task<int> AddAreaToDatabase(
        AreaCreateDTO cmd,
        EntityFrameworkModel.Models.WorkflowStatuses workflowStatus,
        CancellationToken ct = default)
    {
        EntityFrameworkModel.Models.Areas area = new()
        {
            Title = cmd.Name,
            ParentAreaId = cmd.ParentAreaId,
            DomainId = cmd.DomainId,
            WorkflowStatusId = workflowStatus.WorkflowStatusId
        };

        // The save happens here rather than at the end, so that AreaId holds the value assigned by
        // the save before the history and follower calls use it.
        await repositoryDbContext.Areas.AddAsync(area, ct);
        await repositoryDbContext.SaveChangesAsync(ct);

        return area.AreaId;
    }

    private async Task RecalculatePermissions(AreaCreateDTO cmd)
    {
        // Ancestor recalculation runs only for nested areas, since a root area has no ancestors;
        // the "AREA" recalculation below runs for every new area.
        if (cmd.ParentAreaId.HasValue)
        {
            await permissionRecalculationService.AreaAncestorsRecalculate();
        }

        await permissionRecalculationService.Recalculate("AREA");
    }
}
