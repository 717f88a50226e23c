/*
 * Lists the registered support objects that also implement following or feedback. It casts each
 * registry entry's SharedObjectTypeSupport with `as` and drops the entries where the cast gives
 * null.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public static class SharedObjectTypeHandler
    {
        /// <summary>
        /// Copies the registry values into a new list on every access; nothing is cached between
        /// calls.
        /// </summary>
        private static IList<IObjectTypeSupportShared> BaseObjectTypes =>
            ObjectTypesStrategy.ObjectTypes.Select(x => x.Value).ToList();

        public static List<IFollowingSupportShared> GetAllFollowingTypes() =>
            BaseObjectTypes
                .Select(x => x.SharedObjectTypeSupport as IFollowingSupportShared)
                .Where(x => x != null)
                .ToList();

        public static IList<IFeedbackSupportShared> GetAllFeedbackSupportedObjectTypes() =>
            BaseObjectTypes
                .Select(x => x.SharedObjectTypeSupport as IFeedbackSupportShared)
                .Where(x => x != null)
                .ToList();
    }
}
