/*
 * Sets a user custom field on a batch of objects and returns the ones left unassigned. The field
 * definition is read from a cache by id, and the repository receives its field name together with
 * the objects and the user.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;

internal sealed class AssignUserCFToObjectsCommandHandler
    : ICommandRequestHandler<AssignUserCFToObjectsCommand, AssignUserCFToObjectsCommandResponse>
{
    private readonly IUnitOfWork _unitOfWork;
    public AssignUserCFToObjectsCommandHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }
    public async Task<Result<AssignUserCFToObjectsCommandResponse>> Handle(AssignUserCFToObjectsCommand request, CancellationToken cancellationToken)
    {
        var cfDef = await _unitOfWork.CustomFieldsRepository.GetDefinitionWithClassificatorByIdFromCache(
                request.CustomFieldId,
                cancellationToken);

        // An unknown field id stops here with cfNotExists before any object is touched.
        if (cfDef == null)
        {
            return Result<AssignUserCFToObjectsCommandResponse>.Failure(CustomFieldErrors.cfNotExists);
        }
        
        var objectsAssigned = await _unitOfWork.StewardHubCompositeRepository.AssignUserCFToObjects(
            request.ObjectList,
            request.UserId,
            cfDef.FieldName,
            cancellationToken);

        // Except returns the requested objects missing from the assigned set, without duplicates:
        // requesting A, B, A with only A assigned returns B.
        return new AssignUserCFToObjectsCommandResponse(
            request.ObjectList.Except(objectsAssigned).ToList());
    }
}
