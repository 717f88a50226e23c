/*
 * Escapes LIKE wildcards in search words with a backslash, choosing the set of characters by
 * connection type.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServerCe.Helpers
{
	static class EscapingSql
	{
		public static string EscapeSearchWordsWildcards(DbConnection connection, string words)
		{
			if (connection is SqlConnection)
			{	
				// The backslash is replaced first so the escapes added afterwards are not doubled;
				// for example, 50%_a becomes 50\%\_a.
				return
				words.Replace("\\", "\\\\")
					.Replace("%", "\\%")
					.Replace("_", "\\_")
					.Replace("^", "\\^")
					.Replace("[", "\\[")
					.Replace("]", "\\]");
			}
			else if (connection is SqlCeConnection)
			{
				// SQL Server CE escapes only backslash, percent and underscore.
				return
				words.Replace("\\", "\\\\")
					.Replace("%", "\\%")
					.Replace("_", "\\_");
			}
			else
			{
				return words;
			}
		}
	}
}
