/*
 * Reads a database id and title from a data row view into a model whose properties can't be set
 * from outside.
 */
using ValbeRio.Classes;
using System.Data;

namespace ValbeRio.Tools
{
    public class DocumentationCopyModel
    {
        public int? DatabaseId { get; private set; }
        public string Title { get; private set; }

        public DocumentationCopyModel(DataRowView row)
        {
            // The row must expose "database_id" and "title" columns, converted through
            // PrepareValue.
            this.DatabaseId = PrepareValue.ToInt(row["database_id"]);
            this.Title = PrepareValue.ToString(row["title"]);
        }
    }
}
