/*
 * Enables a data quality instance by its route id. The authorizer requires the data quality
 * license, then resolves the object that owns the instance and requires the documentation-edit
 * role on that object. The validator checks the id and confirms that an instance with a rule type
 * other than CUSTOM_SQL exists, so custom SQL instances are refused by this command. The handler
 * asks the repository to enable the instance and maps zero affected rows to a not-found failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataQuality._Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityInstance
{
    public sealed class EnableDataQualityInstanceCommand : ICommandRequest
    {
        [FromRoute]
        public int InstanceId { get; init; }
    }

    public sealed class EnableDataQualityInstanceCommandAuthorizer :
        PermissionAuthorizer<EnableDataQualityInstanceCommand>
    {
        public EnableDataQualityInstanceCommandAuthorizer(IUnitOfWork unitOfWork)
        {
            Require()
                .License(FunctionalityEnum.Functionality.DataQuality);

            // The role target is resolved for each request by projecting the instance to its
            // owning object's id and type, so the permission is checked on that object and not on
            // the instance itself.
            RequireFor(async request =>
                {
                    var result = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<ObjectIdWithType>(
                        request.InstanceId);
                    
                    return new ObjectIdWithType(result.ObjectId, result.ObjectType);
                })
                .Role(RoleActionType.RoleAction.DocumentationEdit);
        }
    }

    internal sealed class EnableDataQualityInstanceCommandHandler :
        ICommandRequestHandler<EnableDataQualityInstanceCommand>
    {
        private IUnitOfWork unitOfWork;

        public EnableDataQualityInstanceCommandHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result> Handle(EnableDataQualityInstanceCommand request, CancellationToken cancellationToken)
        {
            var affectedRows =
                await unitOfWork.DataQualityInstancesRepository.EnableInstanceAsync(request.InstanceId,
                    cancellationToken);

            // Zero rows means no instance matched the id at write time, for example one removed
            // after validation passed; any other count is success.
            return affectedRows == 0
                ? Result.Failure(DataQualityInstanceErrors.notFound)
                : Result.Success();
        }
    }

    public class EnableDataQualityInstanceCommandValidator : AbstractValidator<EnableDataQualityInstanceCommand>
    {
        public EnableDataQualityInstanceCommandValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(command => command.InstanceId)
                .MustBeValidId()
                .DependentRules(() => RuleFor(command => command.InstanceId)
                    .MustAsync(async (instanceId, cancellationToken) => await unitOfWork.DataQualityInstancesRepository.Query().AnyAsync(
                        instance => instance.RuleInstanceId == instanceId &&
                            instance.Rule.Type != "CUSTOM_SQL", cancellationToken))
                    .WithErrorCode(DataQualityInstanceErrors.notFound.Code)
                    .WithMessage(DataQualityInstanceErrors.notFound.Description));
        }
    }
}
