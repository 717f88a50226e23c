/*
 * Handles AddWorkflowCommand by building a Workflows entity from the command's name and its
 * statuses, which AutoMapper maps to WorkflowStatuses entities. The handler inserts the entity
 * through the unit of work's repository and then saves. It returns Success whenever both awaited
 * calls complete; a failure in either surfaces as an exception rather than a failed Result.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Commands.AddWorkflow;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class AddWorkflowCommandHandler: ICommandRequestHandler<AddWorkflowCommand>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public AddWorkflowCommandHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result> Handle(AddWorkflowCommand request, CancellationToken cancellationToken)
    {
        var workflow = new Brivitro.Repository.EntityFrameworkModel.Models.Workflows
        {
            Name = request.Name,
            WorkflowStatuses = _mapper.Map<WorkflowStatuses[]>(request.Statuses),
        };

        await _unitOfWork.WorkflowsRepository.InsertAsync(workflow, cancellationToken);
        await _unitOfWork.SaveChangesAsync(cancellationToken);

        return Result.Success();
    }
}
