/*
 * Checks documentation view on the object whose dependencies are requested. The
 * dependencyInformation argument carries both the id and a string object type; GetIdParameter
 * stores the type in a field that HasPermission reads afterwards. Unknown types and types without
 * dependency support are refused before any permission service is consulted.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Permissions.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.Dependencies;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class DependencyViewAttribute : BasePermissionAttribute
{
    private readonly IObjectPermissionFactory objectPermissionFactory;
    private string objectType;

    public DependencyViewAttribute(IObjectPermissionFactory objectPermissionFactory) 
    {
        // Names the action argument the base reads the id from, here a DependencyInformation
        // object rather than an int.
        base.idParam = "dependencyInformation";
        this.objectPermissionFactory = objectPermissionFactory;
    }

    protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        var dependencyInformation = (DependencyInformation)context.ActionArguments[parameter.Name];
        objectType = dependencyInformation.ObjectType;
        return dependencyInformation.ObjectId;
    }

    protected override Task<bool> HasPermission(int id)
    {
        // With throwExceptionIfNotFound false, an unrecognised type string returns null instead of
        // throwing, which the next check refuses.
        var objectTypeSupport = ObjectTypeHandler.GetByStringObjectType(objectType, throwExceptionIfNotFound: false);
        if (objectTypeSupport == null || !objectTypeSupport.HasDependencies)
        {
            return Task.FromResult(false);
        }

        var service = objectPermissionFactory.GetService(objectType);
        // Needs documentation view on the object (dependencies are part of it); a type with no permission service is
        // refused.
        return service != null 
            ? service.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView)
            : Task.FromResult(false);
    }
}
