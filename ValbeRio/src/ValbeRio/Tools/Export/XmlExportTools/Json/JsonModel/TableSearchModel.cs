/*
 * Extends a titled search entry with column names serialized as "columns"; the enum constructor
 * converts the type with the inherited TypeToString and chains to the string constructor.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeRio.Enums;
using System.Runtime.Serialization;

namespace ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel
{
    [DataContract(Namespace = "")]
    public class TableSearchModel : BaseSearchModelWithTitle
    {
        [DataMember(Name = "columns")]
        public List<string> Columns { get; set; }

        public TableSearchModel(string type, string name, string title, string url, params string[] columns) : base(type, name, title, url)
        {
            Columns = new List<string>(columns);
        }
        public TableSearchModel(ObjectTypeEnum.ObjectType? type, string name, string title, string url, params string[] columns) : this(TypeToString(type), name, title, url, columns)
        { }
        public TableSearchModel()
        {
            Columns = new List<string>();
        }

        public void AddColumns(IEnumerable<string> columns)
        {
            // A null sequence is ignored, and null or empty names are dropped, so ["id", "", null]
            // adds only "id".
            if (columns != null)
                Columns.AddRange(columns.Where(x => !string.IsNullOrEmpty(x)));
        }
    }
}
