/*
 * Checks DatabaseSupportFactoryShared and SharedDatabaseTypeEnum together. String keys map to
 * database types, types map to support objects that carry a SQL dialect, and those objects build
 * dialect-specific SQL such as name concatenation and filter object lists.
 */
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using Xunit;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Shared.Tests;

public class DatabaseSupportTests
{
    [Theory]
    [InlineData("POSTGRESQL", SqlLanguage.Postgre, "s.name || '.' || o.name")]
    [InlineData("SQLSERVER", SqlLanguage.TransactSQL, "s.name + '.' + o.name")]
    [InlineData("MYSQL", SqlLanguage.DataMySQL, "CONCAT(s.name, '.', o.name)")]
    public void GivesTheSqlLanguageAndNameConcatenationOfADocumentedDatabase(string typeValue, SqlLanguage language, string concatenation)
    {
        // With false, an unsupported type throws rather than giving null, as the assertions in
        // AnUnknownTypeGivesNullOrThrowsWhenAsked show.
        var support = DatabaseSupportFactoryShared.GetDatabaseSupport(SharedDatabaseTypeEnum.StringToType(typeValue), false);

        Assert.Equal(language, support.SqlDialect);
        Assert.Equal(concatenation, support.GetFilterRuleConcatenation("s.name", "o.name"));
    }

    [Fact]
    public void EveryTypeKeyMapsBackToItsType()
    {
        foreach (DatabaseType type in Enum.GetValues(typeof(DatabaseType)))
        {
            var support = DatabaseSupportFactoryShared.GetDatabaseSupport(type);
            // Types the factory does not support give null under the default argument and are
            // passed over.
            if (support == null) continue;

            Assert.Equal(type, support.SupportedDatabaseType);
            // Each supported type's string key must parse back to the same type.
            Assert.Equal(type, SharedDatabaseTypeEnum.StringToType(SharedDatabaseTypeEnum.TypeToString(type)));
        }
    }

    [Fact]
    public void AnUnknownTypeGivesNullOrThrowsWhenAsked()
    {
        Assert.Null(SharedDatabaseTypeEnum.StringToType("NO_SUCH_DATABASE"));
        Assert.False(DatabaseSupportFactoryShared.CheckIfTypeIsSupported("NO_SUCH_DATABASE"));
        Assert.Null(DatabaseSupportFactoryShared.GetDatabaseSupport(null));
        Assert.Throws<NotSupportedException>(() => DatabaseSupportFactoryShared.GetDatabaseSupport(null, false));
    }

    [Fact]
    public void SqlServerVariantsKeepTheDialectButNotTheServerLevelFilters()
    {
        var server = DatabaseSupportFactoryShared.GetDatabaseSupport(DatabaseType.SqlServer);
        var azure = DatabaseSupportFactoryShared.GetDatabaseSupport(DatabaseType.AzureSQLDatabase);

        Assert.Equal(SqlLanguage.TransactSQL, azure.SqlDialect);
        Assert.NotEmpty(server.GetServerLevelFilterObjectTypes());
        // Azure SQL Database keeps T-SQL but has no server-level filter object types and no parent
        // objects.
        Assert.Empty(azure.GetServerLevelFilterObjectTypes());
        Assert.False(azure.HasParentObjects);
    }
}
