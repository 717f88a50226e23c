/*
 * A custom field class is only an id and a Code; CustomFields refer to it through their
 * CustomFieldClass navigation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CustomFieldClasses
    {
        public int CustomFieldClassId { get; set; }
        public string Code { get; set; }
    }
}
