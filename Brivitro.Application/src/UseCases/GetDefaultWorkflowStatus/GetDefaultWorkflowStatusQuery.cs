/*
 * Looks up the default workflow status for an object type and, for domains or areas, a domain
 * subtype. A validator requires the subtype for those two types. The handler then converts both
 * enums to strings, derives a workflow category, and takes the first status the provider's query
 * yields. If none is found, it returns a not-found failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.CommonModels.Models.Features.Domains;
using FluentValidation;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Services;
using Brivitro.Application.UseCases.Errors;

namespace Brivitro.Application.UseCases.GetDefaultWorkflowStatus
{
    public class GetDefaultWorkflowStatusQuery : IQueryRequest<WorkflowStatuses>
    {
        public required SharedObjectTypeEnum.ObjectType ObjectType { get; init; }
        public DomainType.DomainTypeEnum? DomainSubtype { get; init; }
    }

    internal sealed class GetDefaultWorkflowStatusQueryHandler(
        IWorkflowQueryProvider workflowStatusQueryProvider)
        : IQueryRequestHandler<GetDefaultWorkflowStatusQuery, WorkflowStatuses>
    {
        public async Task<Result<WorkflowStatuses>?> Handle(
            GetDefaultWorkflowStatusQuery request,
            CancellationToken cancellationToken)
        {
            // The subtype is optional, so a missing one is passed on as null instead of being
            // converted.
            var domainSubtypeString = request.DomainSubtype is null
                ? null
                : DomainType.TypeToString(request.DomainSubtype.Value);

            // The category is derived from the string forms of type and subtype, not from the
            // enums themselves.
            var workflowCategoryType = WorkflowCategoryTypeCalculator.Calculate(
                SharedObjectTypeEnum.TypeToString(request.ObjectType),
                domainSubtypeString);

            var workflowStatus = await workflowStatusQueryProvider
                .GetStatusesQuery(workflowCategoryType)
                .FirstOrDefaultAsync(cancellationToken);

            // A found status is returned directly as the success value. An empty query result
            // becomes the workflowStatusNotFound error.
            return workflowStatus is null
                ? Result<WorkflowStatuses>.Failure(
                    WorkflowStatusErrors.workflowStatusNotFound)
                : workflowStatus;
        }
    }

    public class GetDefaultWorkflowStatusQueryValidator
        : AbstractValidator<GetDefaultWorkflowStatusQuery>
    {
        public GetDefaultWorkflowStatusQueryValidator()
        {
            // Domain and Area queries without a subtype are rejected here. Other object types may
            // leave DomainSubtype null.
            RuleFor(query => query.DomainSubtype)
                .NotNull()
                .When(query =>
                    query.ObjectType == SharedObjectTypeEnum.ObjectType.Domain ||
                    query.ObjectType == SharedObjectTypeEnum.ObjectType.Area);
        }
    }
}
