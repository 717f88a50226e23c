/*
 * Pairs a custom field id with one string value.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ClassificatorValues
    {
        public int CustomFieldId { get; set; }
        public string Value { get; set; }
    }
}
