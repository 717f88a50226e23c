/*
 * Pairs a user id with a database object id and nothing else.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDatabases
    {
        public int ObjectId { get; set; }
        public int UserId { get; set; }
    }
}
