/*
 * Holds one user's badge definitions for an object, along with a modification date.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgeTooltipItemDTO
    {
        public int UserId { get; set; }
        public DateTime LastModificationDate { get; set; }
        public List<BadgeForObjectDto> Definitions { get; set; }
    }
}
