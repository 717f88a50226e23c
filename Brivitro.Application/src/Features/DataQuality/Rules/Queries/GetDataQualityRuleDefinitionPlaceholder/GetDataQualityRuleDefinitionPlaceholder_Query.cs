/*
 * Builds two sample SQL texts in the dialect of a requested database type, to serve as
 * placeholders for a rule definition and for its tested-rows count. The request carries only the
 * database type. The validator checks that type, and the authorizer requires the DataQuality
 * license. The handler takes the engine's query builder from the factory and passes every
 * identifier through GetFieldName. It renders the date cutoff with the builder's now and date-add
 * functions and returns both strings in one response without reading any storage.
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

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleDefinitionPlaceholder;

public sealed class GetDataQualityRuleDefinitionPlaceholderQuery : IQueryRequest<GetDataQualityRuleDefinitionPlaceholderQueryResponse>
{
    public required string DatabaseType { get; init; }
}

/// <summary>
/// Despite its name, this authorizer guards the placeholder query, requiring only the DataQuality
/// license.
/// </summary>
public class GetDataQualityFieldNameQueryAuthorizer
    : PermissionAuthorizer<GetDataQualityRuleDefinitionPlaceholderQuery>
{
    public GetDataQualityFieldNameQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}

internal sealed class GetDataQualityDefinitionPlaceholderQueryHandler : IQueryRequestHandler<GetDataQualityRuleDefinitionPlaceholderQuery, GetDataQualityRuleDefinitionPlaceholderQueryResponse>
{
    public Task<Result<GetDataQualityRuleDefinitionPlaceholderQueryResponse>> Handle(GetDataQualityRuleDefinitionPlaceholderQuery request, CancellationToken cancellationToken)
    {
        // The null-forgiving .Value depends on the validator having rejected type strings that
        // StringToType cannot map.
        var queryBuilderHelpers = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.StringToType(request.DatabaseType)!.Value);        
        // The cutoff expression is built once, as GetDateAddFunction(GetNowFunction(), "DAY",
        // -30), so both placeholders filter on the same engine-specific "now minus 30 days" text.
        var thirtyDaysAgo = queryBuilderHelpers.GetDateAddFunction(queryBuilderHelpers.GetNowFunction(), "DAY", -30);
        
        // Joins orders to customers on customer_id, keeps orders newer than the cutoff whose
        // customer has is_active = 1, and sorts newest first. Qualified names such as "o.order_id"
        // go through GetFieldName whole, while the aliases o and c after the table names are plain
        // text. Continuation lines are joined with \r\n plus four spaces of indent.
        var definitionPlaceholder = $"SELECT {queryBuilderHelpers.GetFieldName("o.order_id")},\r\n    " +
                                    $"{queryBuilderHelpers.GetFieldName("o.order_date")},\r\n    " +
                                    $"{queryBuilderHelpers.GetFieldName("c.customer_id")},\r\n    " +
                                    $"{queryBuilderHelpers.GetFieldName("c.customer_name")},\r\n    " +
                                    $"{queryBuilderHelpers.GetFieldName("c.is_active")}\r\n" +
                                    $"FROM {queryBuilderHelpers.GetFieldName("orders")} o\r\n" +
                                    $"INNER JOIN {queryBuilderHelpers.GetFieldName("customers")} c\r\n    " +
                                    $"ON {queryBuilderHelpers.GetFieldName("o.customer_id")} = {queryBuilderHelpers.GetFieldName("c.customer_id")}\r\n" +
                                    $"WHERE {queryBuilderHelpers.GetFieldName("o.order_date")} > {thirtyDaysAgo}\r\n    " +
                                    $"AND {queryBuilderHelpers.GetFieldName("c.is_active")} = 1\r\n" +
                                    $"ORDER BY {queryBuilderHelpers.GetFieldName("o.order_date")} DESC;";
        
        // Counts orders after the same cutoff using unqualified names, since there is no join or
        // alias here. Unlike the main placeholder, this text has no trailing semicolon.
        var testedRowsDefinitionPlaceholder = $"SELECT COUNT(*)\r\n" +
                                              $"FROM {queryBuilderHelpers.GetFieldName("orders")}\r\n" +
                                              $"WHERE {queryBuilderHelpers.GetFieldName("order_date")} > {thirtyDaysAgo}";
        
        return Task.FromResult(Result<GetDataQualityRuleDefinitionPlaceholderQueryResponse>.Success(
            new GetDataQualityRuleDefinitionPlaceholderQueryResponse
            {
                DefinitionPlaceholder = definitionPlaceholder,
                TestedRowsDefinitionPlaceholder = testedRowsDefinitionPlaceholder
            }));
    }
}

/// <summary>
/// Both properties are nullable, though the handler always fills them.
/// </summary>
public class GetDataQualityRuleDefinitionPlaceholderQueryResponse
{
    public string? DefinitionPlaceholder { get; init; }
    
    public string? TestedRowsDefinitionPlaceholder { get; init; }
}

/// <summary>
/// Only DatabaseType is checked, because it is the request's sole input.
/// </summary>
public class GetDataQualityFieldNameQueryValidator : AbstractValidator<GetDataQualityRuleDefinitionPlaceholderQuery>
{
    public GetDataQualityFieldNameQueryValidator()
    {
        RuleFor(query => query.DatabaseType).MustBeValidDatabaseType();
    }
}
