/*
 * Query result wrapping one integer named Result.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class IntResult
    {
        public int Result { get; set; }
    }
}
