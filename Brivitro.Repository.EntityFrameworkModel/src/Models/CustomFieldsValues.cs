/*
 * Stores one custom field's value for one object, named by the pair ObjectType and ObjectId, with
 * CustomFieldId linking it to its field definition.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CustomFieldsValues
    {
        public string ObjectType { get; set; }
        public int CustomFieldId { get; set; }
        public int ObjectId { get; set; }
        public string Value { get; set; }
        public CustomFields CustomField { get; set; }
    }
}
