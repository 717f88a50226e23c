/*
 * Entity pairing a user id with an object id for report columns.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class PermissionsReportColumnsV
    {
        public int UserId { get; set; }
        public int ObjectId { get; set; }
    }
}
