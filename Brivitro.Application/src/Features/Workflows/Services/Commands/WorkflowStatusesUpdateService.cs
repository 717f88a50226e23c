using AutoMapper;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Services.Commands;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

/// <summary>
/// Service responsible for updating, adding, and deleting workflow statuses and their associated rules
/// based on the provided status DTOs.
/// </summary>
public class WorkflowStatusesUpdateService : IWorkflowStatusesUpdateService
{
    /// <summary>
    /// The unit of work providing access to repositories and database operations.
    /// </summary>
    private IUnitOfWork _unitOfWork;

    /// <summary>
    /// The object mapper used to map between DTOs and entity models.
    /// </summary>
    private IMapper _mapper;

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowStatusesUpdateService"/> class.
    /// </summary>
    /// <param name="unitOfWork">The unit of work for database access.</param>
    /// <param name="mapper">The mapper for object-to-object mapping.</param>
    public WorkflowStatusesUpdateService(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    /// <summary>
    /// Updates, adds, or deletes workflow statuses and their rules based on the provided list.
    /// </summary>
    /// <param name="statuses">The list of status DTOs to update.</param>
    /// <param name="workflowId">The ID of the workflow to which the statuses belong.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task UpdateStatuses(IList<StatusDTO> statuses, int workflowId, CancellationToken cancellationToken)
    {
        // Get existing statuses for the workflow
        var existingStatuses = await _unitOfWork.WorkflowStatusesRepository.GetStatusesByWorkflowId(workflowId, cancellationToken);
        
        // A StatusId of 0 marks a status the editor created; it is inserted rather than matched.
        var newStatuses = statuses.Where(status => status.StatusId == 0).ToList();
        // Each nonzero StatusId is matched against this workflow's statuses; an id with no match
        // yields a null entry in the list passed to UpdateRange.
        var existingStatusesWithNewData = statuses
            .Where(status => status.StatusId != 0)
            .Select(status => existingStatuses.Where(existingStatus => existingStatus.WorkflowStatusId == status.StatusId)
                .Select(existingStatus => MapExistingStatus(status, existingStatus)).FirstOrDefault()).ToList();
        // Any stored status whose id is absent from the submitted list is removed, so an empty
        // list deletes every status of the workflow.
        var deletedStatuses = existingStatuses.Where(status => statuses.All(s => s.StatusId != status.WorkflowStatusId)).ToList();
        // Nothing here saves; the add, update and delete are only staged on the unit of work for
        // the caller to commit.
        _unitOfWork.WorkflowStatusesRepository.InsertRangeAsync(newStatuses.Select(status => _mapper.Map<WorkflowStatuses>(status)).ToList());
        _unitOfWork.WorkflowStatusesRepository.UpdateRange(existingStatusesWithNewData);
        _unitOfWork.WorkflowStatusesRepository.Delete(deletedStatuses);
    }

    /// <summary>
    /// Maps a status DTO to an existing <see cref="WorkflowStatuses"/> entity,
    /// adding new rules and deleting removed rules.
    /// </summary>
    /// <param name="statusDTO">The status DTO containing updated data.</param>
    /// <param name="existingStatus">The existing status entity to update.</param>
    /// <returns>The updated <see cref="WorkflowStatuses"/> entity.</returns>
    private WorkflowStatuses MapExistingStatus(StatusDTO statusDTO, WorkflowStatuses existingStatus)
    {
        var mappedStatus = _mapper.Map<WorkflowStatuses>(statusDTO);
        // Rules follow the same convention as statuses: id 0 means a new rule.
        var newRules = mappedStatus.WorkflowRules.Where(rule => rule.WorkflowRuleId == 0).ToList();
        // Submitted rule values are mapped onto the stored rule with the same id; an unknown id
        // is skipped.
        var existingRulesWithNewData = mappedStatus.WorkflowRules.Where(rule => rule.WorkflowRuleId != 0)
            .Select(rule => (existingStatus.WorkflowRules.Where(existingRule =>
                    existingRule.WorkflowRuleId == rule.WorkflowRuleId)
                .Select(existingRule => _mapper.Map(rule, existingRule))
                .FirstOrDefault())).Where(rule => rule != null).ToList();
        // Computed before the mapping below overwrites existingStatus, because afterwards
        // existingStatus.WorkflowRules no longer holds the stored rules.
        var deletedRules = existingStatus.WorkflowRules.Where(rule => mappedStatus.WorkflowRules.All(r => r.WorkflowRuleId != rule.WorkflowRuleId)).ToList();
        var updatedStatus = _mapper.Map(mappedStatus, existingStatus);
        // Replaces the rule collection with new plus kept rules, dropping the deleted ones from
        // the status.
        updatedStatus.WorkflowRules = newRules.Concat(existingRulesWithNewData).ToList();
        // Deleted rules are also removed through their own repository, not just detached from the
        // status.
        _unitOfWork.WorkflowRulesRepository.Delete(deletedRules);

        return updatedStatus;
    }
}
