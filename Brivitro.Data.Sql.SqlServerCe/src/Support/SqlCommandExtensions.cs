/*
 * Installs a builder for string parameters that suits SQL Server CE into the shared
 * DbCommandParametersExtensions hook, which ConfigurationData sets when it is constructed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServerCe.Support
{
	public static class SqlCommandExtensions
	{
		public static void ApplyExtensions()
		{
			// SqlServer CE doesn't support VarChar and Char types in their parameters, so need to use others
			DbCommandParametersExtensions.GetStringParameterFunction = GetStringParameterFunctionSqlServerCeImplementation;
		}

		private static DbParameter GetStringParameterFunctionSqlServerCeImplementation(
			System.Data.Common.DbParameter parameter, string value)
		{
			// Every parameter gets StringFixedLength first; a null value stops there.
			parameter.DbType = DbType.StringFixedLength;
			if (value != null)
			{
				int maxCharNumberForNVarchar = value.Length;
				// A value of up to 4000 characters becomes NVarChar sized to the value, so 12
				// characters gives Size 12. A 5000-character value on a SqlCeParameter becomes
				// NText with Value set, while a SqlParameter keeps only StringFixedLength.
				if (maxCharNumberForNVarchar <= 4000)
				{
					if (parameter is SqlCeParameter)
					{
						(parameter as SqlCeParameter).SqlDbType = SqlDbType.NVarChar;
						parameter = parameter as SqlCeParameter;
					}					
					else if (parameter is SqlParameter)
					{
						(parameter as SqlParameter).SqlDbType = SqlDbType.NVarChar;
						parameter = parameter as SqlParameter;
					}
					parameter.Size = maxCharNumberForNVarchar;
				}
				else
				{
					if (parameter is SqlCeParameter)
					{
						(parameter as SqlCeParameter).SqlDbType = SqlDbType.NText;
						(parameter as SqlCeParameter).Value = value;
					}
				}
			}
			return parameter;
		}
	}
}
