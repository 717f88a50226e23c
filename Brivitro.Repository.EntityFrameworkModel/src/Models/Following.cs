/*
 * Records that the user in UserId follows the object named by ObjectType and ObjectId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Following
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int UserId { get; set; }
        public Licenses User { get; set; }
    }
}
