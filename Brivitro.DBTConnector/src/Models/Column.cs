/*
 * Public column shape built from one or two parser columns. It prefers manifest text and falls
 * back to catalog comment and type. Nullable defaults to true and AcceptedValues to an empty list
 * until DBTPackage fills them from manifest tests.
 */
using System.Collections.Generic;

namespace Brivitro.DBTConnector.Models
{
    public class Column
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string DataType { get; set; }
        public bool IsUnique { get; set; }
        public bool Nullable { get; set; } = true;
        public int Index { get; set; } = -1;
        public List<object> AcceptedValues { get; set; } = new List<object>();
        /// <summary>
        /// Single-source form: Description falls back to Comment when null, and DataType to Type.
        /// </summary>
        public Column(ParserModels.Column parserColumn)
        {
            Name = parserColumn.Name;
            Description = parserColumn.Description == null ? parserColumn.Comment : parserColumn.Description;
            DataType = parserColumn.Data_type == null ? parserColumn.Type : parserColumn.Data_type;
            Index = parserColumn.Index;
        }

        /// <summary>
        /// Merged form: the name comes from the catalog, and a manifest Index of -1, meaning unset,
        /// takes the catalog's index.
        /// </summary>
        public Column(ParserModels.Column parserColumn, ParserModels.Column catalogColumn)
        {
            Name = catalogColumn.Name;
            Description = parserColumn.Description ?? catalogColumn.Comment;
            DataType = parserColumn.Data_type ?? catalogColumn.Type;
            Index = parserColumn.Index == -1 ? catalogColumn.Index : parserColumn.Index;
        }
    }
}
