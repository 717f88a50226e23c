using System.Linq;
using AutoMapper;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Public.Models.Public.v1.Features.WorkflowStatuses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles;

public class WorkflowStatusesProfile : Profile
{
    public WorkflowStatusesProfile()
    {
        // Only the key needs an explicit rule because its source name differs; other members map
        // by matching names.
        CreateMap<WorkflowStatuses, WorkflowStatusResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.WorkflowStatusId));
        
        // Types and statuses are projected into simple objects so only the category type, id and
        // display label reach the response.
        CreateMap<Workflows, GetWorkflowTypesAndStatusesResponse>()
            .ForMember(dest => dest.Types, 
                opt => opt.MapFrom(src => src.WorkflowsCategoryTypes.Select(workflowCategory => 
                        new SimpleWorkflowCategoryType
                        {
                            CategoryType = workflowCategory.CategoryType
                        })))
            .ForMember(dest => dest.Statuses, 
                opt => opt.MapFrom(src => src.WorkflowStatuses.Select(workflowStatus =>
                        new SimpleWorkflowStatus
                        {
                            Id = workflowStatus.WorkflowStatusId,
                            DisplayName = string.IsNullOrEmpty(workflowStatus.CtaText) ? workflowStatus.Name : workflowStatus.CtaText,
                        })));
    }
}
