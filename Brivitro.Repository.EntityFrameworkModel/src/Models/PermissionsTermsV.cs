/*
 * Entity pairing an object id with a user id for terms.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class PermissionsTermsV
    {
        public int ObjectId { get; set; }
        public int UserId { get; set; }
    }
}
