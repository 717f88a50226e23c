/*
 * Maps each requested term id to the role actions the current user may perform on it. The actions
 * come from one batched permissions lookup, and any id that the lookup returns nothing for falls
 * back to the default actions.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Helpers;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public partial class GlossaryEntriesService : BaseGlossaryEntriesService,
    IGlossaryEntriesService
{
    public async Task<IDictionary<int, RoleActionType.RoleAction[]>> GetAvailableActionsAsync(IList<int> termIds)
    {
        IEnumerable<PermissionsObjectFullModel> termsPermissions =
            await permissionService.GetObjectsFullPermissionsAsync(termIds);

        // Keys come from termIds, so a duplicate id makes ToDictionary throw ArgumentException;
        // the order of the returned permission models does not matter.
        IDictionary<int, RoleActionType.RoleAction[]> termsActions = termIds.ToDictionary(
            id => id,
            id =>
            {
                PermissionsObjectFullModel termModel = termsPermissions.FirstOrDefault(x => x.ObjectId == id)!;

                if (termModel == null)
                {
                    return PermissionsHelpers.GetDefaultActions();
                }

                return roleActionsTransformer.TransformActions(termModel.Actions).ToArray();
            });

        return termsActions;
    }
}
