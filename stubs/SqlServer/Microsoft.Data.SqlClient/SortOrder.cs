// Stand-in for SQL Server's client (SortOrder, the sort direction enum), handing on to PostgreSQL.
namespace Microsoft.Data.SqlClient
{
    public enum SortOrder
    {
        Unspecified = -1,
        Ascending = 0,
        Descending = 1,
    }
}
