/*
 * Badge definition with display options and its links. BadgeLinks starts as an empty list rather
 * than null, and a null Sort leaves the badge without an order value.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Badges
    {
        public int BadgeId { get; set; }
        public string Color { get; set; }
        public string Title { get; set; }
        public string IconType { get; set; }
        public bool IsDisplayedOnMenu { get; set; }
        public virtual ICollection<BadgeLinks> BadgeLinks { get; set; } = new List<BadgeLinks>();
        public string Description { get; set; }
        public int? Sort { get; set; }
        public bool IsDisplayedOnLink { get; set; }
        public bool IsSystem { get; set; }
    }
}
