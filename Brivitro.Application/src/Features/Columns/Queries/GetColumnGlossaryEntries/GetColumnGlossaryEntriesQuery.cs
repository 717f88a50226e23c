/*
 * Fetches the glossary entries linked to a column. The query carries the column id, and the
 * handler asks the columns repository for entries by that id and wraps what comes back in a
 * collection response.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence.Common.Models;
using System.Linq.Expressions;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetColumnGlossaryEntries;

public record GetColumnGlossaryEntriesQuery(int Id) :
    Common.Interfaces.Mediator.IQueryRequest<CollectionResponse<SimpleGlossaryEntryResponse>>;

internal sealed class GetColumnGlossaryEntriesQueryHandler : Common.Interfaces.Mediator.IQueryRequestHandler<
    GetColumnGlossaryEntriesQuery, CollectionResponse<SimpleGlossaryEntryResponse>>
{
    private readonly Persistence.IUnitOfWork unitOfWork;

    public GetColumnGlossaryEntriesQueryHandler(Persistence.IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Persistence.Common.Models.Result<CollectionResponse<SimpleGlossaryEntryResponse>>> Handle(
        GetColumnGlossaryEntriesQuery request,
        CancellationToken cancellationToken)
    {
        // The wrapped collection is returned directly and converted implicitly into the Result
        // type. No branch here reports a missing column: an unknown id yields whatever the
        // repository returns for it, wrapped the same way.
        return new CollectionResponse<SimpleGlossaryEntryResponse>(
            await unitOfWork.ColumnsRepository.GetGlossaryEntriesByIdAsync(request.Id, cancellationToken));
    }
}
