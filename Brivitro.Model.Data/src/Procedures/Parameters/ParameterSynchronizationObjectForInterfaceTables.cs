/*
 * Builds a stored procedure parameter record from one data reader row by reading named columns
 * through the Field extension, then passes the same reader to the base class. The reader
 * constructor sets FieldsToLoadIds before calling Initialize, so the ids are in place when base
 * initialization runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Procedures.Parameters
{
    public class ParameterSynchronizationObjectForInterfaceTables : CustomFieldsData, IInitializable
    {
        public string DatabaseName { get; set; }
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public string ParameterMode { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// No reader is read here, so every string property stays null and Position stays 0.
        /// </summary>
        public ParameterSynchronizationObjectForInterfaceTables()
        {
        }

        public ParameterSynchronizationObjectForInterfaceTables(DbDataReader data, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// A NULL schema becomes an empty string, and a NULL position becomes 0, so both are never
        /// null.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            // Each column must exist in the reader; a missing name throws, because Field is used
            // rather than FieldOrDefault.
            DatabaseName = data.Field<string>("database_name");
            ProcedureName = data.Field<string>("procedure_name");
            ProcedureSchema = data.Field<string>("procedure_schema") ?? String.Empty;
            // Read as int? so that NULL does not throw before it is turned into 0.
            Position = data.Field<int?>("position").GetValueOrDefault();
            Name = data.Field<string>("name");
            ParameterMode = data.Field<string>("parameter_mode");
            Datatype = data.Field<string>("datatype");
            DataLength = data.Field<string>("data_length");
            Description = data.Field<string>("description");
            // Base initialization runs last, after every named column of this row has been read.
            base.Initialize(data);
        }
    }
}
