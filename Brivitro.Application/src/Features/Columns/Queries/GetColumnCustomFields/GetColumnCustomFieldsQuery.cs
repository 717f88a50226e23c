/*
 * Handles the request for a column's custom fields, keyed by column id. The handler passes the id
 * straight to the columns repository and hands back that call's outcome.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;
using System.Linq.Expressions;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Columns.Queries.GetColumnCustomFields;

public sealed record GetColumnCustomFieldsQuery(int ColumnId) :
    Common.Interfaces.Mediator.IQueryRequest<CustomFieldCollection>;

internal sealed class
    GetColumnCustomFieldsQueryHandler : Common.Interfaces.Mediator.IQueryRequestHandler<GetColumnCustomFieldsQuery,
        CustomFieldCollection>
{
    private readonly IUnitOfWork unitOfWork;

    public GetColumnCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CustomFieldCollection>> Handle(GetColumnCustomFieldsQuery request,
        CancellationToken cancellationToken)
    {
        // No null or not-found branch exists here, so whatever the repository call yields becomes
        // this handler's result unchanged. The paired validator, not this method, is where column
        // existence is checked.
        return await unitOfWork.ColumnsRepository.GetCustomFieldsAsync(request.ColumnId, cancellationToken);
    }
}
