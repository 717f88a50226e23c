/*
 * Validates the linked-dashboards query. ObjectType must be non-empty, must match the type string
 * of one of five object-type support classes, and must have every letter in upper case.
 */
using Brivitro.Persistence;
using FluentValidation;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Features.Dashboards.Queries.GetLinkedDashboards;

public class GetLinkedDashboardsQueryValidator : AbstractValidator<GetLinkedDashboardsQuery>
{
    public GetLinkedDashboardsQueryValidator()
    {
        RuleFor(x => x.ObjectType)
            .NotEmpty()
            .Must(x => GetSupportedTypes().Contains(x) && x.All(c => !char.IsLetter(c) || char.IsUpper(c)))
            .WithErrorCode("INVALID_OBJECT_TYPE")
            .WithMessage("Invalid object type.");
    }

    /// <summary>
    /// A new array and new support instances are built on every call, so the list is rebuilt for
    /// each check.
    /// </summary>
    private string[] GetSupportedTypes()
    {
        return new[]
        {
            new ReportingObjectTypeSupportShared().TypeString,
            new DatabaseObjectTypeSupportShared().TypeString,
            new GlossaryObjectTypeSupportShared().TypeString,
            new DomainObjectTypeSupportShared().TypeString,
            new AreaObjectTypeSupportShared().TypeString
        };
    }
}
