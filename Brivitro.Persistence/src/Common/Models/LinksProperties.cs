/*
 * Immutable record that pairs object type strings with object ids.
 */
using System.Collections.Generic;

namespace Brivitro.Persistence.Common.Models
{
    public record LinksProperties(
            IEnumerable<string> ObjectTypes,
            IEnumerable<int> ObjectIds);
}
