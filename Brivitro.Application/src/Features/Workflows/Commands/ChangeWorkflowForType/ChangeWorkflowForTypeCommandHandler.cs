/*
 * Moves the objects of one workflow category type from their old workflow statuses to new ones,
 * then points that category type at the target workflow. The request's map pairs become an
 * old-to-new dictionary. A switch on the parsed category name picks which repositories are loaded
 * by old status id and rewritten: terms, lookups, or domains plus areas through UpdateDomains.
 * Nothing is saved until the category type's workflow id is also set, so all changes go out in one
 * SaveChangesAsync. The statuses-with-rules cache is cleared afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Commands.ChangeWorkflowForType;

public class ChangeWorkflowForTypeCommandHandler : ICommandRequestHandler<ChangeWorkflowForTypeCommand>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IWorkflowStatusesWithRulesMemoryCache _workflowStatusesWithRulesMemoryCache;

    public ChangeWorkflowForTypeCommandHandler(IUnitOfWork unitOfWork,
        IWorkflowStatusesWithRulesMemoryCache workflowStatusesWithRulesMemoryCache)
    {
        _unitOfWork = unitOfWork;
        _workflowStatusesWithRulesMemoryCache = workflowStatusesWithRulesMemoryCache;
    }

    public async Task<Result> Handle(ChangeWorkflowForTypeCommand request, CancellationToken cancellationToken)
    {
        // ToDictionary throws if two maps share an OldStatusId. Example: maps 3→10 and 4→11 give
        // {3:10, 4:11}, so an object in status 4 ends up in status 11.
        var statusIdsMap =
            request.WorkflowStatusesMaps.ToDictionary(map => map.OldStatusId, map => map.NewStatusId);
        var oldStatusIds = statusIdsMap.Select(dic => dic.Key).ToList();
        // An unrecognised category name falls to the default branch and returns a failure before
        // any entity is changed or saved.
        switch (WorkflowCategoryTypeEnum.StringToType(request.WorkflowCategoryTypeName))
        {
            case WorkflowCategoryTypeEnum.WorkflowCategoryType.Term:
                (await _unitOfWork.GlossaryEntriesRepository.GetByWorkflowStatusIds(oldStatusIds, cancellationToken))
                    .ForEach(term => term.WorkflowStatusId =
                        statusIdsMap[term.WorkflowStatusId]);
                break;
            case WorkflowCategoryTypeEnum.WorkflowCategoryType.DataDomain:
                // Data domains are matched with DomainTypeEnum.Domain. UpdateDomains rewrites both
                // the domains and their areas of that type.
                await UpdateDomains(statusIdsMap, DomainTypeEnum.Domain, cancellationToken);
                break;
            case WorkflowCategoryTypeEnum.WorkflowCategoryType.BusinessDomain:
                // Business domains use DomainTypeEnum.SubjectArea through the same domain-and-area
                // path.
                await UpdateDomains(statusIdsMap, DomainTypeEnum.SubjectArea, cancellationToken);
                break;
            case WorkflowCategoryTypeEnum.WorkflowCategoryType.Lookup:
                (await _unitOfWork.LookupsRepository.GetByWorkflowStatusIds(oldStatusIds, cancellationToken))
                    .ForEach(lookup =>
                        lookup.WorkflowStatusId = statusIdsMap[lookup.WorkflowStatusId]);
                break;
            default:
                return Result.Failure(new ApplicationError("", "Invalid workflow category type"));
        }

        var workflowCategoryType =
            await _unitOfWork.WorkflowCategoryTypesRepository.GetByWorkflowCategoryName(
                request.WorkflowCategoryTypeName, cancellationToken);
        // The status rewrites above and this workflow switch stay pending in the unit of work
        // until the single save below.
        workflowCategoryType.WorkflowId = request.WorkflowId;
        await _unitOfWork.SaveChangesAsync(cancellationToken);
        // The cache is cleared only after the save succeeds, so later reads load the new statuses
        // and rules.
        _workflowStatusesWithRulesMemoryCache.Remove();
        return Result.Success();
    }

    /// <summary>
    /// Loads domains and areas of the given type whose status is one of the dictionary keys, and
    /// replaces each status with its mapped value. The indexer lookup relies on every fetched
    /// entity's status being a key, which the key-based fetch provides.
    /// </summary>
    private async Task UpdateDomains(IDictionary<int, int> dictionary, DomainTypeEnum domainType,
        CancellationToken cancellationToken)
    {
        var oldStatusIds = dictionary.Select(dic => dic.Key).ToList();
        (await _unitOfWork.DomainsRepository.GetByWorkflowStatusIdsAndType(oldStatusIds, domainType, cancellationToken))
            .ForEach(domain => domain.WorkflowStatusId = dictionary[domain.WorkflowStatusId]);
        (await _unitOfWork.AreasRepository.GetByWorkflowStatusIdsAndDomainType(oldStatusIds, domainType,
            cancellationToken)).ForEach(area =>
            area.WorkflowStatusId = dictionary[area.WorkflowStatusId]);
    }
}
