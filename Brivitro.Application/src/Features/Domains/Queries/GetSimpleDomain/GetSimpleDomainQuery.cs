/*
 * Fetches one domain in its simple response shape by id and turns a missing row into a not-found
 * failure. The validator applies the shared id rule to the id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Validations;

namespace Brivitro.Application.Features.Domains.Queries.GetSimpleDomain;

public record GetSimpleDomainQuery(int Id) : IQueryRequest<SimpleDomainResponse>;

internal sealed class GetSimpleDomainQueryHandler : IQueryRequestHandler<GetSimpleDomainQuery, SimpleDomainResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleDomainQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleDomainResponse>> Handle(GetSimpleDomainQuery request, CancellationToken cancellationToken)
    {
        // The repository projects straight into SimpleDomainResponse and gives back null when no
        // domain matches the id, and the check below relies on that null.
        var result = await unitOfWork.DomainsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDomainResponse>(request.Id, cancellationToken);

        if (result is not null)
        {
            return result;
        }

        // This line runs only when the lookup returned null, so callers get DomainErrors.notFound
        // instead of a null payload.
        return Result<SimpleDomainResponse>.Failure(DomainErrors.notFound);
    }
}

public class GetSimpleDomainQueryValidator : AbstractValidator<GetSimpleDomainQuery>
{
    public GetSimpleDomainQueryValidator()
    {
        RuleFor(getSimpleDomainQuery => getSimpleDomainQuery.Id).MustBeValidId();
    }
}
