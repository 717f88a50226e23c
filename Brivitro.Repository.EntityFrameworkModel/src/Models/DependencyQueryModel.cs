/*
 * Flat result shape for dependency queries: each row names an object by server, database, schema
 * and name, with its type, subtype, title, status and source, plus the primary and foreign key
 * cardinality of the link. ShowSchema, ShowSchemaOverride and MultipleSchema carry the same kind
 * of schema display settings as Databases.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DependencyQueryModel
    {
        public string Type { get; set; }
        public string ObjectSubtype { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Database { get; set; }
        public string Server { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectType { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public bool ShowSchema { get; set; }
        public string ObjectTitle { get; set; }
        /// <summary>
        /// ObjectId is nullable while DatabaseId is not, so a row can name an object that has no id
        /// of its own.
        /// </summary>
        public int? ObjectId { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public string Source { get; set; }
        public bool HasChildren { get; set; }
        public string PkCardinality { get; set; }
        public string FkCardinality { get; set; }
        public string DatabaseTitle { get; set; }
        public string Status { get; set; }
        public bool? MultipleSchema { get; set; }
        public string DatabaseType { get; set; }
    }
}
