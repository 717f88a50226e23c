/*
 * Entity recording one schema change to a report under an optional schema update: operation,
 * object type, database and description, with before and current values for schema, name, object
 * type, subtype, definition, external id, folder external id, URL and embed URL. Implementing
 * ISCTChange lets change-handling code treat it like ProceduresChanges and ParametersChanges.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ReportsChanges : ISCTChange
    {
        public int ReportId { get; set; }
        public int? UpdateId { get; set; }
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Operation { get; set; }
        public string Subtype { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each Before field pairs with the same name without the prefix; unlike ProceduresChanges,
        /// schema and name keep before values here.
        /// </summary>
        public string BeforeSchema { get; set; }
        public string BeforeName { get; set; }
        public string BeforeObjectType { get; set; }
        public string BeforeSubtype { get; set; }
        public string BeforeDefinition { get; set; }
        public string Definition { get; set; }
        public string BeforeExternalId { get; set; }
        public string ExternalId { get; set; }
        public string BeforeFolderExternalId { get; set; }
        public string FolderExternalId { get; set; }
        public string BeforeUrl { get; set; }
        public string Url { get; set; }
        public string BeforeEmbedUrl { get; set; }
        public string EmbedUrl { get; set; }
        public string DescriptionBy { get; set; }
    }
}
