/*
 * Exposes the base parsing helpers as IParsing, adding no members.
 */
using Brivitro.Data.Base.Interfaces;

namespace Brivitro.Data.Sql.SqlServerCe.Helpers
{
	public class Parsing : Sql.Base.Helpers.Parsing, IParsing
	{
	}
}
