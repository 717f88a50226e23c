/*
 * Tests the reader extension methods against an in-memory DataTableReader built from a one-row
 * DataTable, so no database is needed. The checks cover typed reads, defaults for absent columns,
 * case-sensitive and case-insensitive column lookup, the column name in error messages, and float
 * reads under a culture that uses a comma as the decimal separator.
 */
using System.Data;
using Brivitro.Helpers.Extensions;
using Xunit;

namespace Brivitro.Helpers.Tests;

public class DbDataReaderExtensionsTests
{
    /// <summary>
    /// Builds a table with an int column, a string column and an object column holding DBNull, then
    /// moves the reader onto its only row so callers can read fields at once. The caller disposes
    /// the reader.
    /// </summary>
    private static DataTableReader Reader()
    {
        var table = new DataTable();
        table.Columns.Add("table_id", typeof(int));
        table.Columns.Add("Title", typeof(string));
        table.Columns.Add("rows", typeof(object));
        table.Rows.Add(7, "Customers", DBNull.Value);
        var reader = table.CreateDataReader();
        reader.Read();
        return reader;
    }

    [Fact]
    public void Reads_present_columns_and_defaults_absent_ones()
    {
        using var reader = Reader();

        Assert.Equal(7, reader.Field<int>("table_id"));
        Assert.Equal("Customers", reader.Field<string>("Title"));
        // DBNull read as a nullable type is expected to give null rather than throw.
        Assert.Null(reader.Field<int?>("rows"));
        // description is not a column, so FieldOrDefault gives default(T): null for string and 0
        // for int.
        Assert.Null(reader.FieldOrDefault<string>("description"));
        Assert.Equal(0, reader.FieldOrDefault<int>("description"));
    }

    [Fact]
    public void HasColumn_ignores_case_and_HasColumnCaseSensitive_does_not()
    {
        using var reader = Reader();

        Assert.True(reader.HasColumn("TITLE"));
        Assert.False(reader.HasColumnCaseSensitive("TITLE"));
        Assert.True(reader.HasColumnCaseSensitive("Title"));
        Assert.False(reader.HasColumn("external_id"));
    }

    [Fact]
    public void Field_names_the_column_when_it_is_missing_or_null_for_a_value_type()
    {
        using var reader = Reader();

        // DataTableReader reports an unknown column with ArgumentException (SqlDataReader with
        // IndexOutOfRangeException); either way the message names the column.
        var missing = Assert.ThrowsAny<Exception>(() => reader.Field<string>("external_id"));
        Assert.Contains("external_id", missing.Message);
        // rows holds DBNull, and reading it as a non-nullable int is expected to throw. The
        // message must name the column and the inner exception must be an InvalidCastException.
        var nullValue = Assert.ThrowsAny<Exception>(() => reader.Field<int>("rows"));
        Assert.Contains("rows", nullValue.Message);
        Assert.IsType<InvalidCastException>(nullValue.InnerException);
    }
}

public class DbDataReaderExtensionsFloatTests
{
    [Fact]
    public void Field_float_reads_a_numeric_value_whatever_the_machine_culture()
    {
        // The column is double and the read asks for float, so a conversion takes place.
        var table = new DataTable();
        table.Columns.Add("average", typeof(double));
        table.Rows.Add(1.5);
        using var reader = table.CreateDataReader();
        reader.Read();
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        try
        {
            // A culture whose decimal separator is a comma.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");

            // Under de-DE the text form of 1.5 is 1,5. A read that formats the number and parses
            // it back with the current culture would fail this check.
            Assert.Equal(1.5f, reader.Field<float>("average"));
            Assert.Equal(1.5f, reader.Field<float?>("average"));
        }
        finally
        {
            // Restores the thread's culture so later tests on the same thread run under their
            // usual settings.
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }
}
