/*
 * Reads a data catalog, pairing a count with an enumeration for each of tables, views and columns.
 */
using System.Collections.Generic;
using Brivitro.Data.Odbc.DataCatalog.Objects;

namespace Brivitro.Data.Odbc.DataCatalog
{
    public interface IReader
    {
        int CountTables();
        IEnumerable<Table> FindTables();
        int CountViews();
        IEnumerable<View> FindViews();
        int CountColumns();
        IEnumerable<Column> FindColumns();
    }
}
