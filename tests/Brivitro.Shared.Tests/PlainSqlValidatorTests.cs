/*
 * Checks that PlainSqlValidator.IsSelectCrossDatabase flags a query naming a database other than
 * the current one.
 */
using Brivitro.Shared.Tools;
using Xunit;

namespace Brivitro.Shared.Tests;

public class PlainSqlValidatorTests
{
    /// <summary>
    /// With repo as the current database, repo..orders stays local, while otherdb..orders, with its
    /// schema left empty, counts as cross-database.
    /// </summary>
    [Theory]
    [InlineData("SELECT * FROM otherdb..orders", true)]
    [InlineData("SELECT * FROM otherdb.dbo.orders", true)]
    [InlineData("SELECT * FROM repo..orders", false)]
    [InlineData("SELECT * FROM dbo.orders", false)]
    public void A_query_naming_another_database_is_cross_database_also_with_the_default_schema_left_out(string sql, bool expected)
    {
        Assert.Equal(expected, PlainSqlValidator.IsSelectCrossDatabase(sql, "repo"));
    }
}
