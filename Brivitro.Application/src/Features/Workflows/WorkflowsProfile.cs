/*
 * Defines AutoMapper maps between workflow status and rule DTOs and their persistence entities.
 * Going to the entity, a status DTO's two rule lists (availability and assignees) are merged into
 * one WorkflowRules collection, with each rule tagged by a RuleTarget string. Going back, that
 * collection is split by the same string. A rule DTO's single Id is routed into RoleId,
 * CustomFieldId or UserGroupId according to its RuleType.
 */
using AutoMapper;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Models.Enums;
using Brivitro.Persistence.Profiles;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class WorkflowsProfile : Profile
{
    public WorkflowsProfile()
    {
        // Navigation properties are ignored, so this map fills only scalar columns and the rule
        // collection. A null CtaText is stored as an empty string.
        CreateMap<StatusDTO, WorkflowStatuses>()
            .IgnoreMetaData()
            .ForMember(dest => dest.Workflow, opt => opt.Ignore())
            .ForMember(dest => dest.Areas, opt => opt.Ignore())
            .ForMember(dest => dest.Domains, opt => opt.Ignore())
            .ForMember(dest => dest.GlossaryTerms, opt => opt.Ignore())
            .ForMember(dest => dest.Lookups, opt => opt.Ignore())
            .ForMember(dest => dest.WorkflowStatusHistories, opt => opt.Ignore())
            .ForMember(dest => dest.WorkflowStatusId, opt => opt.MapFrom(src => src.StatusId))
            .ForMember(dest => dest.ColorDarkTheme, opt => opt.MapFrom(src => src.ColorLightTheme))
            .ForMember(dest => dest.CtaText, opt => opt.MapFrom(src => src.CtaText ?? string.Empty))
            .ForMember(dest => dest.WorkflowRules, opt => opt.MapFrom((src, _, _, context) =>
            {
                // AvailabilityRules is read without a null check, so it must be non-null.
                // AssigneesRules may be null.
                var availabilityRules = src.AvailabilityRules.Select(ruleDto =>
                {
                    // The StatusRulesDTO to WorkflowRules map ignores RuleTarget, so the target
                    // has to be set after mapping.
                    var rule = context.Mapper.Map<WorkflowRules>(ruleDto);
                    rule.RuleTarget = WorkflowRuleTargetEnum
                        .TypeToString(WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability);
                    return rule;
                });

                // A null AssigneesRules gives an empty collection and adds no rules.
                var assigneeRules = src.AssigneesRules?.Select(ruleDto =>
                {
                    var rule = context.Mapper.Map<WorkflowRules>(ruleDto);
                    rule.RuleTarget = WorkflowRuleTargetEnum
                        .TypeToString(WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees);
                    return rule;
                }) ?? [];
                // The availability rules come first, then the assignee rules. For example, two
                // availability rules and one assignee rule give three WorkflowRules.
                return availabilityRules.Concat(assigneeRules);
            }));

        // Each rule goes into whichever list matches its RuleTarget string. Rules whose target
        // matches neither are not mapped.
        CreateMap<WorkflowStatuses, StatusDTO>()
            .ForMember(dest => dest.StatusId, opt => opt.MapFrom(src => src.WorkflowStatusId))
            .ForMember(dest => dest.CtaText, opt => opt.MapFrom(src => src.CtaText ?? string.Empty))
            .ForMember(dest => dest.AvailabilityRules, opt => opt.MapFrom((src, _, _, context) =>
                src.WorkflowRules
                    .Where(rule => rule.RuleTarget ==
                                   WorkflowRuleTargetEnum.TypeToString(WorkflowRuleTargetEnum.WorkflowRuleTarget
                                       .Availability))
                    .Select(rule => context.Mapper.Map<StatusRulesDTO>(rule))))
            .ForMember(dest => dest.AssigneesRules, opt => opt.MapFrom((src, _, _, context) =>
                src.WorkflowRules
                    .Where(rule => rule.RuleTarget ==
                                   WorkflowRuleTargetEnum.TypeToString(WorkflowRuleTargetEnum.WorkflowRuleTarget
                                       .Assignees))
                    .Select(rule => context.Mapper.Map<StatusRulesDTO>(rule))));

        // Only the id field matching RuleType gets the DTO's Id; the other two stay null. For
        // example, GROUP with Id 7 gives UserGroupId 7 and leaves RoleId and CustomFieldId null.
        // RuleType is stored as its string form.
        CreateMap<StatusRulesDTO, WorkflowRules>()
            .IgnoreMetaData()
            .ForMember(dest => dest.RuleTarget, opt => opt.Ignore())
            .ForMember(dest => dest.CustomField, opt => opt.Ignore())
            .ForMember(dest => dest.UserGroup, opt => opt.Ignore())
            .ForMember(dest => dest.Role, opt => opt.Ignore())
            .ForMember(dest => dest.WorkflowStatus, opt => opt.Ignore())
            .ForMember(dest => dest.RuleType, opt => opt.MapFrom(src =>
                WorkflowRuleTypeEnum.TypeToString(src.RuleType)))
            .ForMember(dest => dest.RoleId,
                opt => opt.MapFrom(src =>
                    src.RuleType == WorkflowRuleTypeEnum.WorkflowRuleType.ROLE ? (int?)src.Id : null)
            )
            .ForMember(dest => dest.CustomFieldId,
                opt => opt.MapFrom(src =>
                    src.RuleType == WorkflowRuleTypeEnum.WorkflowRuleType.CUSTOM_FIELD ? (int?)src.Id : null)
            )
            .ForMember(dest => dest.UserGroupId,
                opt => opt.MapFrom(src =>
                    src.RuleType == WorkflowRuleTypeEnum.WorkflowRuleType.GROUP ? (int?)src.Id : null)
            );

        // Id comes from the first non-null of RoleId, CustomFieldId and UserGroupId, in that
        // order. So if more than one is set, the earlier field wins.
        CreateMap<WorkflowRules, StatusRulesDTO>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.RoleId ?? src.CustomFieldId ?? src.UserGroupId))
            .ForMember(dest => dest.RuleType, opt => opt.MapFrom(src =>
                WorkflowRuleTypeEnum.StringToType(src.RuleType)));

        // Copies a rule entity onto another, skipping the members that IgnoreMetaData excludes.
        CreateMap<WorkflowRules, WorkflowRules>().IgnoreMetaData();

        // Copies a status entity onto another with the same IgnoreMetaData exclusions.
        CreateMap<WorkflowStatuses, WorkflowStatuses>().IgnoreMetaData();
    }
}
