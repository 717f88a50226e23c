/*
 * Fetches the top keywords for the current user and wraps them in a collection response. It first
 * loads the user's global permissions. It then passes the whole query as Sieve input, its
 * DatabaseIds and the HasDocumentationView flag to the keywords repository. The permission load
 * must come first because its flag is an argument to the keyword query.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using MediatR;

namespace Brivitro.Application.Features.Keywords.Queries.GetTopKeywords;

internal sealed class GetTopKeywordsQueryHandler : IQueryRequestHandler<
    GetTopKeywordsQuery, CollectionResponse<KeywordSimple>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetTopKeywordsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<KeywordSimple>>> Handle(GetTopKeywordsQuery request,
        CancellationToken cancellationToken)
    {
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        var response = await unitOfWork.KeywordsRepository.GetTopKeywordsAsync(request, request.DatabaseIds, globalPermissions.HasDocumentationView, cancellationToken);

        return new CollectionResponse<KeywordSimple>(response);
    }
}
