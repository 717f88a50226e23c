using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    /// <summary>
    /// What areas and domains share: title, descriptions, metadata and workflow status (the information-architecture
    /// builders of Repository.Services read them through this type).
    /// </summary>
    public abstract class BaseInformationArchitectureObject : CustomFieldsData, IDescription, IMetadata, IWorkflow
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        public int WorkflowStatusId { get; set; }
        public WorkflowStatuses WorkflowStatus { get; set; }
    }
}
