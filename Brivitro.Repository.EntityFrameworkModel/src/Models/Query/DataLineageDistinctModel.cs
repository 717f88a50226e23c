/*
 * Query result holding an object class string and an id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class DataLineageDistinctModel
    {
        public string Class { get; set; }
        public int Id { get; set; }
    }
}
