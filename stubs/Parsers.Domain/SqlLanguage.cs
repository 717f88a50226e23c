// Stand-in for Parsers.Domain.SqlLanguage of the outside SQL-parser library (not served):
// the SQL dialects that Brivitro's database-type support classes and the script parser name.
namespace Parsers.Domain
{
    public enum SqlLanguage
    {
        Unspecified = 0,
        TransactSQL,
        MSSQL,
        Oracle,
        PgSql,
        Postgre,
        DataMySQL,
        DB2,
        SqLite
    }
}
