using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    public abstract class BaseDatabaseObject : CustomFieldsData
    {
        [NotMapped] public abstract int Id { get; }
        public string Definition { get; set; }
        public Databases Database { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string DescriptionSource { get; set; }
        public int DatabaseId { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string DescriptionSearch { get; set; }
    }
}
