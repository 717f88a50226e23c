/*
 * Shared base for SCT description edits. Every subclass reads the "descriptionUpdateDTO" argument,
 * casts it to DescriptionUpdateDTO, and checks its Id against the object permission service and
 * role actions it passes in.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.DTO;
using Brivitro.Application.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public abstract class SCTDocumentationEditAttribute : BasePermissionAttribute
{
    public SCTDocumentationEditAttribute(IObjectPermissionService objectPermissionService, params RoleActionType.RoleAction[] roleActions) : base(objectPermissionService, roleActions)
    {
        this.idParam = "descriptionUpdateDTO";
    }

    protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        DescriptionUpdateDTO command = (DescriptionUpdateDTO)context.ActionArguments[parameter.Name];
        return command.Id;
    }
}
