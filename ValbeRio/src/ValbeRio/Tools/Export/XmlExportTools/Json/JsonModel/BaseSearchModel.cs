/*
 * Describes one search entry whose type, name, full name and url are serialized under the JSON
 * keys set by the DataMember attributes. The enum constructor turns the type into text with
 * TypeToString and chains to the string constructor, which also copies the name into FullName.
 */
using System.Runtime.Serialization;
using ValbeRio.Enums;

namespace ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel
{
    [DataContract(Namespace = "")]
    public class BaseSearchModel : JsonModelBase
    {
        [DataMember(Name = "type")]
        public string Type { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "full-name")]
        public string FullName { get; set; }
        [DataMember(Name = "url")]
        public string Url { get; set; }

        public BaseSearchModel(string type, string name, string url)
        {
            Type = type;
            Name = name;
            FullName = name;
            Url = url;
        }
        public BaseSearchModel(ObjectTypeEnum.ObjectType? type, string name, string url) : this(TypeToString(type), name, url)
        { }
        public BaseSearchModel()
        { }

        protected static string TypeToString(ObjectTypeEnum.ObjectType? objectType)
        {
            // Database becomes "documentation"; any other value uses the enum's text, lowercased.
            return objectType == ObjectTypeEnum.ObjectType.Database ? "documentation" : ObjectTypeEnum.TypeToString(objectType).ToLower();
        }
    }
}
