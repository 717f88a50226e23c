/*
 * FluentValidation extension for a collection of workflow statuses: the collection must be
 * non-empty, and each status needs a name of up to 50 characters, a CTA text of up to 50, a
 * description of up to 100, and non-empty availability rules.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.Workflows.Models.DTO;
using FluentValidation;

namespace Brivitro.Application.Features.Workflows.Validators
{
    public static class WorkflowStatusesValidator
    {
        public static void ValidateWorkflowStatuses<T>(this IRuleBuilderInitial<T, IEnumerable<StatusDTO>> ruleBuilder)
        {
            // With Stop, a null or empty collection fails NotEmpty and the per-status rules are
            // not run.
            ruleBuilder.Cascade(CascadeMode.Stop)
                .NotEmpty()
                .ChildRules(rule =>
                {
                   // The identity selector applies the per-status rules to each element, with
                   // errors reported per index.
                   rule.RuleForEach(statuses => statuses).ChildRules(rules =>
                   {
                       rules.RuleFor(status => status.Name).NotEmpty().MaximumLength(50);
                       rules.RuleFor(status => status.CtaText).MaximumLength(50);
                       rules.RuleFor(status => status.Description).MaximumLength(100);
                       rules.RuleFor(status => status.AvailabilityRules).NotEmpty();
                   });
                });
        }
    }
}
