/*
 * A domain builds on BaseInformationArchitectureObject, adding its own DomainId, a Type string and
 * the Areas collection, which starts empty; the interfaces it implements let shared code treat its
 * description, metadata, title and workflow fields alike.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Domains : BaseInformationArchitectureObject, IBaseDescription, IMetadata, ITitle, IWorkflow
    {
        public virtual ICollection<Areas> Areas { get; set; } = new List<Areas>();
        public int DomainId { get; set; }
        public string Type { get; set; }
    }
}
