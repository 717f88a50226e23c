/*
 * Holds badge definitions as a list built from the sequence given to the constructor.
 */
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgeDefinitionsContainer(IEnumerable<BadgeForObjectDto> items)
    {
        /// <summary>
        /// The items are copied once, so later changes to the source sequence never reach Items.
        /// </summary>
        public List<BadgeForObjectDto> Items { get; } = new List<BadgeForObjectDto>(items);
    }
}
