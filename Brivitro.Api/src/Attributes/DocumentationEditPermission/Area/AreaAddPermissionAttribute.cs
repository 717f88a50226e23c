/*
 * Guards area creation: it reads the AreaCreateDTO, checks DocumentationEdit on the parent area
 * when one is given or otherwise on the domain, and forbids the request if the check fails.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using MvcFilters = Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Area;

public class AreaAddPermissionAttribute : MvcFilters.IAsyncActionFilter
{
    /// <summary>
    /// The action must bind its AreaCreateDTO to a parameter with exactly this name.
    /// </summary>
    private const string PARAM_NAME = "areaCreateDTO";

    private readonly IAssetVisibilityCalculator assetVisibilityCalculator;

    public AreaAddPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
    {
        this.assetVisibilityCalculator = assetVisibilityCalculator;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, MvcFilters.ActionExecutionDelegate next)
    {
        // The cast assumes the argument is present and is an AreaCreateDTO.
        AreaCreateDTO model = (AreaCreateDTO)context.ActionArguments[PARAM_NAME];

        // ForbidResult short-circuits the pipeline, so the action never runs without permission.
        if (!await HasPermission(model.DomainId, model.ParentAreaId))
            context.Result = new ForbidResult();
        else
            await next();
    }

    /// <summary>
    /// Example: ParentAreaId 7 checks Area 7 and ignores DomainId; ParentAreaId null with DomainId
    /// 2 checks Domain 2.
    /// </summary>
    protected async Task<bool> HasPermission(int domainId, int? parentAreaId)
    {
        if (parentAreaId.HasValue)
            return await assetVisibilityCalculator.CheckVisibility(ObjectType.Area, parentAreaId.Value, RoleAction.DocumentationEdit);

        return await assetVisibilityCalculator.CheckVisibility(ObjectType.Domain, domainId, RoleAction.DocumentationEdit);
    }
}
