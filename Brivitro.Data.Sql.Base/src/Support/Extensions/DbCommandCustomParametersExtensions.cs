using System;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandCustomParametersExtensions
    {
        /// <summary>
        /// Uses string.Replace on command text (SQL language, query or procedure) with proper prefix 
        /// </summary>
        /// <param name="name">Parameter name without any prefix. Prefix for parameters is @CUSTOM_PARAMETER_</param>
        /// <param name="value">Value that should replace text</param>
        public static DbCommand AddCustomParameter(this DbCommand command, string name, string value) {
            // Plain text substitution, not a bound parameter: the value lands in the SQL as is,
            // and a placeholder that does not occur leaves the text unchanged. For name "X" the
            // replaced token is {@CUSTOM_PARAMETER_X}.
            command.CommandText = command.CommandText.Replace("{@CUSTOM_PARAMETER_" + name + "}", value.ToString());
            return command;
        }
    }
}
