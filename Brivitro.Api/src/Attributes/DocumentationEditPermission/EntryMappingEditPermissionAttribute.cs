/*
 * Blocks an endpoint with a Forbid result unless the current user may edit the glossary entry
 * mapping named by its argument. OnActionExecutionAsync looks for the action parameter called
 * "input". GetIdParameters turns its value into an entry id, an object id and an object class
 * through the mapping attribute service. HasPermission then asks the mapping permission service to
 * decide. Actions without an "input" parameter run unchecked.
 */
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission
{
    public class EntryMappingEditPermissionAttribute : IAsyncActionFilter
    {
        private readonly string paramName;
        private readonly IEntryMappingPermissionService entryMappingPermissionService;
        private readonly IEntryMappingAttibuteService entryMappingAttibuteService;

        public EntryMappingEditPermissionAttribute(IEntryMappingPermissionService entryMappingPermissionService, IEntryMappingAttibuteService entryMappingAttibuteService)
        {
            // The parameter name is fixed here and matched by exact, case-sensitive string
            // equality against the action's parameter names.
            this.paramName = "input";
            this.entryMappingPermissionService = entryMappingPermissionService;
            this.entryMappingAttibuteService = entryMappingAttibuteService;
        }

        public virtual async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            var parameter = context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals(this.paramName));
            if (parameter == null)
            {
                await next();
                return;
            }

            var (entryId, objectId, objectClass) = await GetIdParameters(context, parameter);
            var hasPermission = await HasPermission(entryId, objectId, objectClass);

            if (!hasPermission)
            {
                // Setting Result without calling next short-circuits the pipeline, so the action
                // never runs.
                context.Result = new ForbidResult();
            }
            else
            {
                await next();
            }
        }

        protected async Task<(int, int, string)> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
        {
            var argument = context.ActionArguments[parameter.Name];
            // A full mapping DTO is resolved from all five of its fields. Any other argument is
            // unboxed as an int mapping id, which throws if the argument is null or not a boxed
            // int.
            if (argument is EntryMappingDTO mapping)
            {
                return await this.entryMappingAttibuteService.GetMappingObjectsIds(mapping.EntryId, mapping.ObjectId, mapping.ObjectType, mapping.ElementId, mapping.ElementType);
            }
            return await this.entryMappingAttibuteService.GetMappingObjectsIds((int)argument);

        }

        protected Task<bool> HasPermission(int entryId, int objectId, string objectClass)
        {
            return this.entryMappingPermissionService.IsUserPermittedToEdit(entryId,objectId, objectClass);
        }
    }
}
