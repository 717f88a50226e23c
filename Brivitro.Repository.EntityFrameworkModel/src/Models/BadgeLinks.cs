/*
 * Attaches a badge to an object identified by ObjectType and ObjectId, with a comment and
 * timestamps; BadgeId backs the Badge navigation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class BadgeLinks
    {
        public Badges Badge { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int LicenseId { get; set; }
        public int BadgeId { get; set; }
        public int BadgeLinkId { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
    }
}
