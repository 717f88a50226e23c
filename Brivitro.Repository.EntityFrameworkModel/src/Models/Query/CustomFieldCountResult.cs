/*
 * Query result pairing a custom field value with a count.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class CustomFieldCountResult
    {
        public string FieldValue { get; set; }
        public int Count { get; set; }
    }
}
