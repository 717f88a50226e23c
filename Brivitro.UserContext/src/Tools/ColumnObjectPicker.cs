/*
 * Resolves a column's database, database id or parent by checking its Report navigation before its
 * Table, and throws a plain Exception when neither is loaded. GetDatabase also needs the parent's
 * Database navigation loaded, while GetDatabaseId reads the parent's DatabaseId directly.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.UserContext.Tools
{
	public static class ColumnObjectPicker
	{
		public static Databases GetDatabase(Columns column)
		{
			if (column.Report != null && column.Report.Database != null)
			{
				return column.Report.Database;
			}

			if (column.Table != null && column.Table.Database != null)
			{
				return column.Table.Database;
			}
			throw new Exception();
		}

		public static int GetDatabaseId(Columns column)
		{
			if (column.Report != null)
			{
				return column.Report.DatabaseId;
			}

			if (column.Table != null)
			{
				return column.Table.DatabaseId;
			}
			throw new Exception();
		}

		public static BaseDatabaseObject GetParent(Columns column)
		{
			if (column.Report != null)
			{
				return column.Report;
			}

			if (column.Table != null)
			{
				return column.Table;
			}

			throw new Exception();
		}
	}
}
