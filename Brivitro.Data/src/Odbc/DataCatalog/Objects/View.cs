/*
 * A view from the ODBC catalog, with every table field and classification rule.
 */
namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class View : Table
    {
    }
}
