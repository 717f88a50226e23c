using System;

namespace Brivitro.Persistence.Features.Badges.Models
{
    /// <summary>
    /// Holds one badge link's comment, author and dates; CanEdit and IsMine stay false unless set.
    /// </summary>
    public record BadgeLinkDTO(int BadgeLinkId, string Comment, int UserId, DateTime CreationDate, DateTime? LastModificationDate)
    {
        public bool CanEdit { get; set; } = false;
        public bool IsMine { get; set; } = false;
    }
}
