/*
 * Guards key creation by checking DocumentationEdit on the database object that will own the new
 * key. The "model" argument is cast to KeyCreateDTO, and its ParentDatabaseObjectId becomes the
 * id. HasPermission then asks the table entity permission service directly instead of relying on
 * the base role action list.
 */
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage
{
    public class KeyCreatePermissionAttribute : BasePermissionAttribute
    {
        private readonly ITableEntityPermissionService tableViewStructurePermissionService;

        /// <summary>
        /// An empty role action list goes to the base because the HasPermission override below
        /// supplies DocumentationEdit itself.
        /// </summary>
        public KeyCreatePermissionAttribute(ITableEntityPermissionService tableViewStructurePermissionService) : base(tableViewStructurePermissionService, new RoleActionType.RoleAction[] { })
        {
            idParam = "model";
            this.tableViewStructurePermissionService = tableViewStructurePermissionService;
        }

        protected override async Task<bool> HasPermission(int id)
        {
            return await this.tableViewStructurePermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleActionType.RoleAction.DocumentationEdit);
        }

        public override async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            // Delegates to the base's generic overload, naming KeyCreateDTO as the expected
            // argument type.
            await base.OnActionExecutionAsync<KeyCreateDTO>(context, next);
        }

        protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
        {
            KeyCreateDTO model = (KeyCreateDTO)context.ActionArguments[parameter.Name];
            return model.ParentDatabaseObjectId;
        }
    }
}
