/*
 * Keeps badge items in a list sorted by Sort ascending, built once at construction; OrderBy is
 * stable, so items with equal Sort keep their input order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgesContainer
    {
        public BadgesContainer(IEnumerable<BadgeItemDTO> items)
        {
            Items = new List<BadgeItemDTO>();
            Items.AddRange(items.OrderBy(item => item.Sort));
        }
        public List<BadgeItemDTO> Items { get; }
    }
}
