/*
 * Returns a field name rendered by the query builder for a chosen database type. The request
 * carries a field name and a database type string. The validator requires a non-empty name and a
 * valid type, and the authorizer requires the DataQuality license. The handler maps the type
 * string to its enum, gets that engine's builder from QueryBuilderFactory and returns
 * GetFieldName's output as a successful Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityFieldName;

public sealed class GetDataQualityFieldNameQuery : IQueryRequest<string>
{
    public required string FieldName { get; init; }
    
    public required string DatabaseType { get; init; }
}

public class GetDataQualityFieldNameQueryAuthorizer
    : PermissionAuthorizer<GetDataQualityFieldNameQuery>
{
    public GetDataQualityFieldNameQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}

internal sealed class GetDataQualityFieldNameQueryHandler : IQueryRequestHandler<GetDataQualityFieldNameQuery, string>
{
    public Task<Result<string>> Handle(GetDataQualityFieldNameQuery request, CancellationToken cancellationToken)
    {
        // The null-forgiving .Value relies on StringToType returning a value, which only the
        // validator's MustBeValidDatabaseType rule guards.
        var queryBuilderHelpers = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.StringToType(request.DatabaseType)!.Value);
        
        // Nothing is awaited, so the result is wrapped with Task.FromResult.
        return Task.FromResult(Result<string>.Success(queryBuilderHelpers.GetFieldName(request.FieldName)));
    }
}

public class GetDataQualityFieldNameQueryValidator : AbstractValidator<GetDataQualityFieldNameQuery>
{
    public GetDataQualityFieldNameQueryValidator()
    {
        RuleFor(query => query.FieldName).NotEmpty();
        RuleFor(query => query.DatabaseType).MustBeValidDatabaseType();
    }
}
