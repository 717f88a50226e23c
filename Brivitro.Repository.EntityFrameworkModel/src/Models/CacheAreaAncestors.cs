/*
 * Each row pairs an area id with one ancestor id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CacheAreaAncestors
    {
        public int AncestorId { get; set; }
        public int AreaId { get; set; }
    }
}
