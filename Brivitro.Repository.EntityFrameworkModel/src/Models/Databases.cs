/*
 * Describes one documented database: its connection settings (host, port, service name, network
 * alias, user, SSL file paths and cipher, filter), how schemas are shown, and documentation text,
 * with creation and change audit fields. It extends CustomFieldsData, so custom field values ride
 * on the same entity, while the CustomFields and GlossaryTerms collections start empty for loading
 * or adding related rows.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Databases : CustomFieldsData, IDescription, IMetadata, IName, ITitle
    {
        public bool ParseSql { get; set; }
        public int DatabaseId { get; set; }
        public string Class { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DescriptionPlain, Description and DescriptionSearch are three separate strings; nothing
        /// here keeps them in step, so code that changes one has to change the others too.
        /// </summary>
        public string DescriptionPlain { get; set; }
        /// <summary>
        /// ShowSchema is required, but ShowSchemaOverride, DifferentSchema and MultipleSchemas are
        /// nullable, so each of those has an unset state besides true and false.
        /// </summary>
        public bool ShowSchema { get; set; }
        public bool? DifferentSchema { get; set; }
        public string DbmsVersion { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Nullable, so a database with no explicit port stores null rather than zero.
        /// </summary>
        public int? Port { get; set; }
        public DateTime LastModificationDate { get; set; }
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
        public DateTime CreationDate { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public bool? MultipleSchemas { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public string ServiceName { get; set; }
        public string NetworkAlias { get; set; }
        public bool? WindowsAuthentication { get; set; }
        public string ConnectionType { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Filter { get; set; }
        public string SslKeyPath { get; set; }
        public string SslCertPath { get; set; }
        public string SslCaPath { get; set; }
        public string SslCipher { get; set; }
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; } = new List<GlossaryTerms>();
    }
}
