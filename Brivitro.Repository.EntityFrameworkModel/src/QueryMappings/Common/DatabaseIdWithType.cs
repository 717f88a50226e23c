/*
 * Query row that pairs a database id with its type.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common
{
    public class DatabaseIdWithType
    {
        public string Type { get; set; }
        public int Id { get; set; }
    }
}
