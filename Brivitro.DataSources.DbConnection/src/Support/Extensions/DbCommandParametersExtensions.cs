namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Class provides manipulations on paramters of DbCommand.
    /// </summary>
    public static class DbCommandParametersExtensions
    {
        /// <summary>
        /// Action which can be defined to transform setted parameter to value provided by program.
        /// Can be useful for changing values of type e.g. <see cref="System.Guid"/>.
        /// </summary>
        public static Func<object, object> ParameterTransformator { get; set; }

        /// <summary>
        /// Function which can be defined to change string parameter.
        /// </summary>
        public static Func<DbParameter, string, DbParameter> GetStringParameterFunction { get; set; }

        /// <summary>
        /// Default string handling; callers may replace GetStringParameterFunction at any time, and
        /// the change affects every later call process-wide.
        /// </summary>
        static DbCommandParametersExtensions()
        {
            GetStringParameterFunction = GetStringParameter;
        }

        /// <summary>
        /// Adding output parameter.
        /// </summary>
        public static DbCommand AddOutputIntParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.Int32, name);
            return command;
        }

        /// <summary>
        /// Adding output string parameter.
        /// </summary>
        public static DbCommand AddOutputStringParameter(this DbCommand command, int size, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.String, name);
            // Size must be set for string output parameters so the provider can allocate the
            // returned value.
            parameter.Size = size;
            return command;
        }

        /// <summary>
        /// Adding output date and time parameter.
        /// </summary>
        public static DbCommand AddOutputDateTimeParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.DateTime, name);
            return command;
        }

        /// <summary>
        /// Adding output parameter.
        /// </summary>
        public static DbCommand AddOutputParameter(this DbCommand command, out DbParameter parameter, DbType dbType, string name = "result_value")
        {
            parameter = command.CreateParameter();
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Output;
            parameter.ParameterName = name;
            parameter.Value = null;

            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>
        /// Adding parameter to command.
        /// If <see cref="ParameterTransformator"/> not null, value will be transformed by  <see cref="ParameterTransformator"/> Func.
        /// </summary>
        public static DbCommand AddParameter(this DbCommand command, string name, object value)
        {
            AddParameter<object>(command, name, value);
            return command;
        }

        /// <summary>
        /// Adding parameter to command.
        /// If <see cref="ParameterTransformator"/> not null, value will be transformed by  <see cref="ParameterTransformator"/> Func.
        /// </summary>
        public static DbCommand AddParameter(this DbCommand command, string name, int? value)
        {
            AddParameter<int?>(command, name, value);
            return command;
        }

        /// <summary>
        /// Adding parameter to command.
        /// If <see cref="ParameterTransformator"/> not null, value will be transformed by  <see cref="ParameterTransformator"/> Func.
        /// </summary>
        public static DbCommand AddParameter(this DbCommand command, string name, string value)
        {
            AddParameter<string>(command, name, value);
            return command;
        }

        /// <summary>
        /// Adding parameter to command.
        /// If <see cref="ParameterTransformator"/> not null, value will be transformed by  <see cref="ParameterTransformator"/> Func.
        /// </summary>
        private static DbCommand AddParameter<T>(this DbCommand command, string name, T value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;

            Type valueType = typeof(T);
            if (valueType == typeof(int?))
            {
                parameter.DbType = DbType.Int32;
            }
            else if (valueType == typeof(string))
            {
                // The string function may return a different parameter instance, which is the one
                // added.
                parameter = GetStringParameterFunction(parameter, value as string);
            }

            // Null becomes DBNull.Value; ParameterTransformator is never applied to null values.
            if (value != null)
            {
                if (ParameterTransformator == null)
                {
                    parameter.Value = value;
                }
                else
                {
                    parameter.Value = ParameterTransformator(value);
                }
            }
            else
            {
                parameter.Value = DBNull.Value;
            }
            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>
        /// Size follows the value length, so each distinct length yields a different parameter
        /// definition.
        /// </summary>
        private static DbParameter GetStringParameter(DbParameter parameter, string value)
        {
            parameter.DbType = DbType.StringFixedLength;
            if (value != null)
            {
                parameter.Size = value.Length;
                // This assignment changes only the local; the parameter Value is still set to the
                // empty string by the caller.
                if (value.Length == 0) value = null;
            }
            return parameter;
        }
    }
}
