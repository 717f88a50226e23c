/*
 * Holds only a user id, with no per-object column.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsRepository
    {
        public int UserId { get; set; }
    }
}
