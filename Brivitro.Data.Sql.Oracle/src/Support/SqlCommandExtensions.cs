/*
 * Sets the shared parameter hook so null goes out as DBNull.Value and a bool as 1 or 0, e.g. true
 * becomes 1; other values pass through unchanged.
 */
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;

namespace Brivitro.Data.Sql.Oracle.Support
{
    public static class SqlCommandExtensions
    {
        public static void ApplyExtensions()
        {
            DbCommandParametersExtensions.ParameterTransformator = ParameterTranslator;
        }

        public static object ParameterTranslator(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is bool)
                return ((bool)value) ? 1 : 0;

            return value;
        }
    }
}
