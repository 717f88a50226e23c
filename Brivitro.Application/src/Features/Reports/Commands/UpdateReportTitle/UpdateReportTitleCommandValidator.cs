/*
 * Checks that the report id passes the shared valid-id rule and that the title is at most 80
 * characters, reporting INVALID_TITLE otherwise.
 */
namespace Brivitro.Application.Features.Reports.Commands.UpdateReportTitle;

using Brivitro.Application.Common.Validations;
using FluentValidation;

public class UpdateReportTitleCommandValidator : AbstractValidator<UpdateReportTitleCommand>
{
    private const int MAX_TITLE_LENGTH = 80;
    public UpdateReportTitleCommandValidator()
    {
        this.RuleFor(updateReportTitleCommand => updateReportTitleCommand.Id).MustBeValidId();
        // A null title passes, since MaximumLength checks only non-null strings.
        this.RuleFor(updateReportTitleCommand => updateReportTitleCommand.Title).MaximumLength(MAX_TITLE_LENGTH).WithErrorCode("INVALID_TITLE");
    }
}
