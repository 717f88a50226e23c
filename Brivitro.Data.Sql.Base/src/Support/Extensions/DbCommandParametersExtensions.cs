/*
 * Builds DbParameters: typed output parameters, input parameters whose DbType and null handling
 * depend on the value's static type, and a generated custom-field column list spliced into command
 * text. Two static hooks shape every input parameter, GetStringParameterFunction for strings and
 * ParameterTransformator for non-null values, and any change to them affects all later calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandParametersExtensions
    {
        /// <summary>
        /// When set, this receives each non-null value, and its return becomes the parameter Value;
        /// null values bypass it and become DBNull.
        /// </summary>
        public static Func<object, object> ParameterTransformator { get; set; }
        /// <summary>
        /// Must return the parameter to add; the returned object, not necessarily the one passed
        /// in, is what ends up in the collection.
        /// </summary>
        public static Func<DbParameter, string, DbParameter> GetStringParameterFunction { get; set; }

        static DbCommandParametersExtensions()
        {
            GetStringParameterFunction = GetStringParameter;
        }

        public static DbCommand AddOutputIntParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.Int32, name);
            return command;
        }
        public static DbCommand AddOutputStringParameter(this DbCommand command, int size, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.String, name);
            parameter.Size = size;
            return command;
        }
        public static DbCommand AddOutputDateTimeParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.DateTime, name);
            return command;
        }
        /// <summary>
        /// Value starts null and the provider fills it after execution; the DbParameterExtensions
        /// getters read it.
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
        /// T is object here, so the int? and string branches never match, and a string passed
        /// through this overload gets no StringFixedLength or Size.
        /// </summary>
        public static DbCommand AddParameter(this DbCommand command, string name, object value)
        {
            command.AddParameter<object>(name, value);
            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, int? value)
        {
            command.AddParameter<int?>(name, value);
            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, string value)
        {
            command.AddParameter<string>(name, value);
            return command;
        }
        
        /// <summary>
        /// Adds parameter with value to parameters collection of command. Parameter type must be primitive or string or int? or DateTime? 
        /// </summary>
        /// <typeparam name="T">Types of value (int, string, ...). Type must be primitive</typeparam>
        /// <param name="command">Command to which parameter will be added.</param>
        /// <param name="name">Name of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        private static DbCommand AddParameter<T>(this DbCommand command, string name, T value)
        {
            // Worked cases: (int?)null gives DbType Int32 and Value DBNull, and "abc" gives
            // StringFixedLength with Size 3. A DateTime below SqlDateTime.MinValue gives
            // DateTime2, while other types leave DbType to the provider.
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            var type = typeof(T);
            if (type == typeof(int?))
            {
                parameter.DbType = DbType.Int32;
            }
            else if (type == typeof(string))
            {
                parameter = GetStringParameterFunction(parameter, value as string);
            }
            else if(value as DateTime? is DateTime dtValue && 
                dtValue < (DateTime)SqlDateTime.MinValue)
            {
                parameter.DbType = DbType.DateTime2;
            }
            // Null is checked on the value rather than the type, so a null string through the
            // string overload gets StringFixedLength but no Size.
            if (value == null)
                parameter.Value = DBNull.Value;
            else if (ParameterTransformator == null)
                parameter.Value = value;
            else
                parameter.Value = ParameterTransformator.Invoke(value);
            command.Parameters.Add(parameter);
            return command;
        }

        private static DbParameter GetStringParameter(DbParameter parameter, string value)
        {
            // Size follows the value's length, e.g. 5 for "hello"; a null value leaves Size unset.
            parameter.DbType = DbType.StringFixedLength;
            if (value != null)
            {
                parameter.Size = value.Length;
                if (parameter.Size == 0)
                    value = null;
            }
            return parameter;
        }
        public static DbCommand SetCustomFieldsForSelect(this DbCommand command, string prefix = "", string parameterName = "CUSTOM_FIELDS")
        {
            StringBuilder sb = new StringBuilder();
            // Emits one line per custom field from 1 to MAX_CF_NUMBER, each starting with a comma
            // so the text can follow an existing column list. With prefix "t" and a maximum of 2
            // the text is ",[t].[field1]" and ",[t].[field2]", each ending in a newline.
            for (int i = 1; i <= Brivitro.Data.Base.Tools.Settings.MAX_CF_NUMBER; i++)
            {
                string pref = String.IsNullOrWhiteSpace(prefix) ? String.Empty : "[" + prefix + "].";
                var fieldName = String.Format("field{0}", i);
                sb.AppendLine("," + pref + "[" + fieldName + "]");
            }

            // By default this replaces the {@CUSTOM_PARAMETER_CUSTOM_FIELDS} placeholder; command
            // text without it stays unchanged.
            command.AddCustomParameter(parameterName, sb.ToString());
            return command;
        }
    }
}
