/*
 * Records that a user bookmarked the object named by ObjectType and ObjectId, and when.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Bookmarks
    {
        public DateTime CreationDate { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int UserId { get; set; }
        public int BookmarkId { get; set; }
    }
}
