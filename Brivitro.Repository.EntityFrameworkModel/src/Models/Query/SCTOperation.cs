/*
 * Query result holding an operation string and an optional update id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class SCTOperation
    {
        public string Operation { get; set; }
        public int? UpdateId { get; set; }
    }
}
