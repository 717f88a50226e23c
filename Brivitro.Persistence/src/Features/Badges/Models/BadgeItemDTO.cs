/*
 * One badge definition together with its list of links and a sort key.
 */
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgeItemDTO
    {
        public BadgeDefinitionDTO Definition { get; set; }
        public List<BadgeLinkDTO> Links { get; set; }
        /// <summary>
        /// System.Text.Json skips Sort both when writing and reading JSON.
        /// </summary>
        [JsonIgnore]
        public int Sort { get; set; }
    }
}
