using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Links one domain to any object through the generic ObjectType and ObjectId pair, with
    /// IsImportant letting a link be flagged on the same row.
    /// </summary>
    public class DomainLinks : ILink, QueryMappings.LinkedAssetsQueryMappings.ILinkImportant
    {
        public string ObjectType { get; set; }
        public int DomainId { get; set; }
        public int ObjectId { get; set; }
        public Domains Domain { get; set; }
        public bool IsImportant { get; set; }
        public int DomainLinkId { get; set; }
    }
}
