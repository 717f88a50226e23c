/*
 * Wraps the search entries in a list under the "data" key; KnownType lets that list hold
 * TableSearchModel items next to base entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel
{
    [DataContract(Namespace = "")]
    [KnownType(typeof(BaseSearchModel))]
    [KnownType(typeof(TableSearchModel))]
    public class SearchDataRoot : JsonModelBase
    {
        [DataMember(Name = "data")]
        public List<BaseSearchModel> Data { get; set; }
    }
}
