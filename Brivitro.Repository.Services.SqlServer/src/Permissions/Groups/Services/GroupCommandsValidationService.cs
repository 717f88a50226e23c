/*
 * Turns lookups from the group validation query service into form errors: Validate flags a group
 * name that Exists reports as taken, and IsRemovingLastAdmin blocks the removal when
 * HasAdminOutsideGroup reports false. Both methods throw through
 * BrivitroFormErrorsException.ThrowIfHasErrors and otherwise return with no value, so callers use
 * them as guards before running a group command.
 */
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services
{
    public class GroupCommandsValidationService : IGroupCommandsValidationService
    {
        private readonly IGroupValidationQueryService groupValidationQueryService;

        public GroupCommandsValidationService(IGroupValidationQueryService groupValidationQueryService)
        {
            this.groupValidationQueryService = groupValidationQueryService;
        }

        public async Task Validate(string name, int? id = null)
        {
            BrivitroFormErrorsException errors = new BrivitroFormErrorsException();
            var nameExist = await groupValidationQueryService.Exists(name, id);
            if (nameExist)
                errors.Add("Name", "Group name can not be duplicated.");
            errors.ThrowIfHasErrors();
        }

        public async Task IsRemovingLastAdmin(int id)
        {
            // The error is built and thrown only when the query returns false; a true result
            // returns without throwing.
            if (!await groupValidationQueryService.HasAdminOutsideGroup(id))
            {
                BrivitroFormErrorsException errors = new BrivitroFormErrorsException();
                errors.Add("last_admin", $"You can not remove group which grants last admin (Manage Users/Web Access) permissions.");
                errors.ThrowIfHasErrors();
            }
        }
    }
}
