/*
 * Describes one parameter of a Snowflake procedure, always taking the database, procedure name,
 * procedure schema and external id from the reader row. The parameter's own details come either
 * from the caller's arguments or from the row's name, mode, datatype, length and description
 * columns. In both cases the position is supplied by the caller.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Snowlfake
{
    public class SnowflakeParameter
    {
        /// <summary>
        /// Name, type and mode come from the arguments, so DataLength and Description stay null.
        /// </summary>
        public SnowflakeParameter(DbDataReader data, string parameterName, string type, string mode, int position)
        {
            InitializeProcedureInfo(data);
            Name = parameterName;
            Datatype = type;
            ParameterMode = mode;
            Position = position;
        }

        /// <summary>
        /// Reads every property from the row except Position, which the caller supplies.
        /// </summary>
        public SnowflakeParameter(DbDataReader data, int position)
        {
            InitializeProcedureInfo(data);
            InitializeParameterInfo(data, position);
        }

        public string DatabaseName { get; set; }
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public string ObjectExternalId { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public string ParameterMode { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string Description { get; set; }

        private void InitializeProcedureInfo(DbDataReader data)
        {
            DatabaseName = data.Field<string>("database_name");
            ProcedureName = data.Field<string>("procedure_name");
            ProcedureSchema = data.Field<string>("procedure_schema");
            // The only column here read with FieldOrDefault instead of Field.
            ObjectExternalId = data.FieldOrDefault<string>("object_external_id");
        }

        private void InitializeParameterInfo(DbDataReader data, int position)
        {
            Name = data.Field<string>("name");
            Position = position;
            ParameterMode = data.Field<string>("parameter_mode");
            Datatype = data.Field<string>("datatype");
            DataLength = data.Field<string>("data_length");
            Description = data.Field<string>("description");
        }
    }
}
