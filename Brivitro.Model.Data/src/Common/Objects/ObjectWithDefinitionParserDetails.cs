/*
 * Holds one object's identity together with the checksum and parser details stored for its
 * definition. All of these values come from the current row of a data reader. That row must have
 * eight columns: object_id, external_id, schema, name, object_type, definition_checksum,
 * definition_parser_version and definition_parser_sql_dialect.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectWithDefinitionParserDetails : IInitializable
    {
        public int Id { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectType { get; set; }
        public string ChecksumDefinition { get; set; }
        public string DefinitionParserVersion { get; set; }
        public string DefinitionParserSqlDialect { get; set; }

        /// <summary>
        /// Leaves Id at 0 and every string null until Initialize is called.
        /// </summary>
        public ObjectWithDefinitionParserDetails() { }

        public ObjectWithDefinitionParserDetails(DbDataReader dataReader)
        {
            Initialize(dataReader);
        }

        public void Initialize(DbDataReader dataReader)
        {
            // Column names do not match the property names one to one. Id comes from object_id,
            // ObjectSchema from schema, and ChecksumDefinition from definition_checksum. Renaming
            // either side means updating this mapping.
            Id = dataReader.Field<int>("object_id");
            ObjectExternalId = dataReader.Field<string>("external_id");
            ObjectSchema = dataReader.Field<string>("schema");
            ObjectName = dataReader.Field<string>("name");
            ObjectType = dataReader.Field<string>("object_type");
            ChecksumDefinition = dataReader.Field<string>("definition_checksum");
            DefinitionParserVersion = dataReader.Field<string>("definition_parser_version");
            DefinitionParserSqlDialect = dataReader.Field<string>("definition_parser_sql_dialect");
        }
    }
}
